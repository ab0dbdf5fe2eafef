/*
 * Staff service contract with a single method that returns all staff as one unpaged list.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public interface IStaffInfoAppService : IApplicationService
{
    Task<ListResultDto<StaffInfoDto>> GetAllListAsync();
}
