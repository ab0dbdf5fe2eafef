/*
 * Maps StaffInfo to StaffInfoDto by their matching Id and Name members; the module's AddMaps call
 * validates this map.
 */
using AutoMapper;
using Zalvotia.Ics.StaffManagement.StaffInfos;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

namespace Zalvotia.Ics.StaffManagement;

public class StaffManagementApplicationAutoMapperProfile : Profile
{
    public StaffManagementApplicationAutoMapperProfile()
    {
        CreateMap<StaffInfo, StaffInfoDto>();
    }
}
