/*
 * Registers AutoMapper maps between the equipment entities and their DTOs. Each entity maps to a
 * read DTO, and the create and update DTOs map back onto the entity. Create and update maps use
 * MemberList.Source, so configuration validation requires every DTO property to reach an entity
 * member; read maps keep the default check on destination members. On read DTOs, ignored display
 * names and file properties stay at their defaults after mapping. ImporEquipmentSourceDto maps to
 * CreateEquipmentSourceDto, so imported sources can then go through the ordinary create map.
 */
using AutoMapper;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys.Dtos;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames.Dtos;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Importing;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts.Dtos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords.Dtos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords.Dtos;

namespace Zalvotia.Ics.EquipmentManagement;

public class EquipmentManagementApplicationAutoMapperProfile : Profile
{
    /// <summary>
    /// The maps take effect once this profile is added to a built AutoMapper configuration, and the
    /// MemberList rules below are checked when that configuration is validated.
    /// </summary>
    public EquipmentManagementApplicationAutoMapperProfile()
    {

        #region 设备分类
        CreateMap<EquipmentCategory, EquipmentCategoryDto>();
        // With MemberList.Source, a DTO property that has no matching EquipmentCategory member
        // fails validation. Entity members that the DTO lacks are allowed, and this map leaves
        // them untouched.
        CreateMap<CreateEquipmentCategoryDto, EquipmentCategory>(MemberList.Source);
        CreateMap<UpdateEquipmentCategoryDto, EquipmentCategory>(MemberList.Source);
        #endregion

        #region 设备来源
        CreateMap<EquipmentSource, EquipmentSourceDto>();
        CreateMap<CreateEquipmentSourceDto, EquipmentSource>(MemberList.Source);
        CreateMap<UpdateEquipmentSourceDto, EquipmentSource>(MemberList.Source);

        //设备来源导入
        CreateMap<ImporEquipmentSourceDto, CreateEquipmentSourceDto>();
        #endregion

        #region 设备使用部位
        CreateMap<EquipmentUsePart, EquipmentUsePartDto>();
        // One DTO serves both create and update here, so any property added to it must also exist
        // on EquipmentUsePart, or validation fails.
        CreateMap<CreateUpdateEquipmentUsePartDto, EquipmentUsePart>(MemberList.Source);
        #endregion

        #region 设备名称
        //查询设备名称列表
        CreateMap<EquipmentName, EquipmentNameDto>()
            .ForMember(x => x.EquipmentCategoryName, options => { options.Ignore(); });
        CreateMap<CreateEquipmentNameDto, EquipmentName>(MemberList.Source);
        CreateMap<UpdateEquipmentNameDto, EquipmentName>(MemberList.Source);
        #endregion

        #region 设备管理
        //设备基础信息
        CreateMap<EquipmentInfo, EquipmentInfoDto>()
            .ForMember(x => x.OperUsers, options => { options.Ignore(); })
            .ForMember(x => x.FileModels, options => { options.Ignore(); })
            .ForMember(x => x.ImgFileModel, options => { options.Ignore(); })
            .ForMember(x => x.EquipmentSourceName, options => { options.Ignore(); })
            .ForMember(x => x.EquipmentCategoryName, options => { options.Ignore(); })
            .ForMember(x => x.EquipmentNameName, options => { options.Ignore(); })
            .ForMember(x => x.EquipmentUsePartName, options => { options.Ignore(); })
            ;
        // DoNotValidate only exempts OperUsers, FileModels and ImgFileModel from the source-member
        // check. It does not stop them mapping if a same-named entity member exists.
        CreateMap<CreateEquipmentInfoDto, EquipmentInfo>(MemberList.Source)
           .ForSourceMember(x => x.OperUsers, options => { options.DoNotValidate(); })
           .ForSourceMember(x => x.FileModels, options => { options.DoNotValidate(); })
           .ForSourceMember(x => x.ImgFileModel, options => { options.DoNotValidate(); })
            ;
        // Keeps the same three exemptions as the create map. If the two maps drift apart,
        // validation passes for one DTO and fails for the other.
        CreateMap<UpdateEquipmentInfoDto, EquipmentInfo>(MemberList.Source)
            .ForSourceMember(x => x.OperUsers, options => { options.DoNotValidate(); })
           .ForSourceMember(x => x.FileModels, options => { options.DoNotValidate(); })
            .ForSourceMember(x => x.ImgFileModel, options => { options.DoNotValidate(); })
            ;

        //设备维修记录
        CreateMap<EquipmentRepairRecord, EquipmentRepairRecordDto>()
             .ForMember(x => x.FileModels, options => { options.Ignore(); })
             .ForMember(x => x.RepairTime, opt => opt.MapFrom(p => p.RepairTime.Date))
             .ForMember(x => x.NextRepairTime, opt => opt.MapFrom(p => p.NextRepairTime.Date))
            ;
        // The read map above truncates RepairTime and NextRepairTime with .Date, so a repair
        // logged at 14:30 reads back as midnight of that day. This create map copies the full time
        // into the entity.
        CreateMap<CreateEquipmentRepairRecordDto, EquipmentRepairRecord>(MemberList.Source)
            .ForSourceMember(x => x.FileModels, options => { options.DoNotValidate(); })
          ;
        CreateMap<UpdateEquipmentRepairRecordDto, EquipmentRepairRecord>(MemberList.Source)
            .ForSourceMember(x => x.FileModels, options => { options.DoNotValidate(); })
            ;

        //设备校验记录
        CreateMap<EquipmentTestRecord, EquipmentTestRecordDto>()
          .ForMember(x => x.FileModels, options => { options.Ignore(); })
             .ForMember(x => x.TestTime, opt => opt.MapFrom(p => p.TestTime.Date))
            .ForMember(x => x.NextTestTime, opt => opt.MapFrom(p => p.NextTestTime.Date))
          ;
        // As with repair records, the read map returns only the date part of TestTime and
        // NextTestTime, while create and update keep the time of day.
        CreateMap<CreateEquipmentTestRecordDto, EquipmentTestRecord>(MemberList.Source)
          .ForSourceMember(x => x.FileModels, options => { options.DoNotValidate(); })
          ;
        CreateMap<UpdateEquipmentTestRecordDto, EquipmentTestRecord>(MemberList.Source)
          .ForSourceMember(x => x.FileModels, options => { options.DoNotValidate(); })
          ;

        //设备出入库记录
        CreateMap<EquipmentInOutRecord, EquipmentInOutRecordDto>();
        // In-out records use plain maps with no exemptions, so every property of these DTOs needs
        // a same-named EquipmentInOutRecord member.
        CreateMap<CreateEquipmentInOutRecordDto, EquipmentInOutRecord>(MemberList.Source);
        CreateMap<UpdateEquipmentInOutRecordDto, EquipmentInOutRecord>(MemberList.Source);

        #endregion
    }
}
