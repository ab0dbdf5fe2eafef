/*
 * A staff member as returned to clients: its id and Name.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

public class StaffInfoDto : EntityDto<Guid>
{
    public string Name { get; set; }
}
