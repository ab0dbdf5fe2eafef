/*
 * Lists all staff. It loads every StaffInfo through the generic repository, which the EF Core
 * module binds to the equipment context, and maps the rows to StaffInfoDto through the AutoMapper
 * profile in this assembly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.StaffManagement.StaffInfos;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

/// <summary>
/// 员工信息应用服务
/// </summary>
public class StaffInfoAppService : ApplicationService, IStaffInfoAppService
{
    private readonly IRepository<StaffInfo, Guid> _repository;

    public StaffInfoAppService(IRepository<StaffInfo, Guid> repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Unpaged: the full table is loaded and mapped at once, and an empty table gives an empty
    /// Items list.
    /// </summary>
    public virtual async Task<ListResultDto<StaffInfoDto>> GetAllListAsync()
    {
        var staffInfos = await _repository.GetListAsync();

        return new ListResultDto<StaffInfoDto>(ObjectMapper.Map<List<StaffInfo>, List<StaffInfoDto>>(staffInfos));
    }
}
