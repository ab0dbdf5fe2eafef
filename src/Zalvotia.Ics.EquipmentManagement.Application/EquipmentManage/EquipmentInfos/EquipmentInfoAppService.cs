/*
 * Serves equipment records on top of ABP's generic CRUD service, adding filtered paging with
 * looked-up names, creation that also writes an entry record, an anonymous mobile detail view and
 * Excel export. Paging and export apply the same filters: category, use part, code and card
 * substrings, an entry-time range and an in-service-only switch. They then join each equipment row
 * to its category, use part, source and name rows so each DTO carries those Name values.
 * Operators, files and the image are written through the entity's Set methods and read back
 * through its Get methods. Each guarded method checks its policy before touching data; the mobile
 * view checks none, and the staff list performs no check of its own.
 */
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Exporting;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;
using Zalvotia.Ics.StaffManagement.FileManage;
using Zalvotia.Ics.StaffManagement.StaffManage;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos
{
    /// <summary>
    /// 设备管理
    /// </summary>
    public class EquipmentInfoAppService : CrudAppService<EquipmentInfo, Dtos.EquipmentInfoDto, Guid, EquipmentInfoGetListInput, CreateEquipmentInfoDto, UpdateEquipmentInfoDto>, IEquipmentInfoAppService
    {
        /// <summary>
        /// Single reads and list reads share one permission name, so a caller who may open one
        /// record may also page, list, export and read settings.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentInfo";
        protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentInfo";
        protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Create";
        protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Update";
        protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Delete";
        /// <summary>
        /// Each dependency is injected once and kept for the service's lifetime; _repository is the
        /// same instance that the base class exposes as Repository.
        /// </summary>
        private readonly IEquipmentInfoExcelExporter _equipmentInfoExcelExporter;
        private readonly IEquipmentInfoRepository _repository;
        private readonly IEquipmentNameRepository _namerepository;
        private readonly IEquipmentCategoryRepository _equipmentCategoryRepository;
        private readonly IEquipmentSourceRepository _sourcerepository;
        private readonly IEquipmentUsePartRepository _usePartrepository;
        private readonly IEquipmentInOutRecordRepository _inOutRecordRepository;
        private readonly IStaffInfoAppService _staffInfoAppService;
        private readonly IEquipmentRepairRecordRepository _equipmentRepairRecordRepository;
        private readonly IEquipmentTestRecordRepository _equipmentTestRecordRepository;
        private readonly ISettingProvider _settingProvider;
        /// <summary>
        /// The equipment repository goes to the base class, which is where Repository,
        /// GetEntityByIdAsync and the default filtered query take their data from.
        /// </summary>
        public EquipmentInfoAppService(IEquipmentInfoRepository repository, IEquipmentNameRepository namerepository, IEquipmentCategoryRepository equipmentCategoryRepository, IEquipmentSourceRepository sourcerepository, IEquipmentUsePartRepository usePartrepository, IEquipmentInOutRecordRepository inOutRecordRepository, IEquipmentInfoExcelExporter equipmentInfoExcelExporter, IStaffInfoAppService staffInfoAppService, IEquipmentRepairRecordRepository equipmentRepairRecordRepository, IEquipmentTestRecordRepository equipmentTestRecordRepository, ISettingProvider settingProvider) : base(repository)
        {
            _repository = repository;
            _namerepository = namerepository;
            _equipmentCategoryRepository = equipmentCategoryRepository;
            _sourcerepository = sourcerepository;
            _usePartrepository = usePartrepository;
            _inOutRecordRepository = inOutRecordRepository;
            _equipmentInfoExcelExporter = equipmentInfoExcelExporter;
            _staffInfoAppService = staffInfoAppService;
            _equipmentRepairRecordRepository = equipmentRepairRecordRepository;
            _equipmentTestRecordRepository = equipmentTestRecordRepository;
            _settingProvider = settingProvider;
        }

        /// <summary>
        /// Returns the current value of any setting named by the caller, or null when the provider
        /// has none, after the same check used for single reads.
        /// </summary>
        public async Task<string> GetSettingValue(string settingName)
        {
            await CheckGetPolicyAsync();
            return await _settingProvider.GetOrNullAsync(settingName);
        }

        /// <summary>
        /// Passes straight through to the staff service, so whatever rules that service applies are
        /// the only ones on this call.
        /// </summary>
        public virtual async Task<ListResultDto<StaffManagement.StaffManage.Dtos.StaffInfoDto>> GetAllStaffListAsync()
        {
            return await _staffInfoAppService.GetAllListAsync();
        }
        /// <summary>
        /// Adds optional filters to the base query; each WhereIf is skipped when its input is
        /// empty. The time filter applies only when InTimes[0] has a value and keeps the half-open
        /// range InTime &gt;= InTimes[0] and InTime &lt; InTimes[1]. So a row entered exactly at
        /// the second bound is excluded.
        /// </summary>
        protected override async Task<IQueryable<EquipmentInfo>> CreateFilteredQueryAsync(EquipmentInfoGetListInput input)
        {
            return (await base.CreateFilteredQueryAsync(input))
                .WhereIf(input.EquipmentCategoryId.HasValue, x => x.EquipmentCategoryId == input.EquipmentCategoryId)
                .WhereIf(input.EquipmentUsePartId.HasValue, x => x.EquipmentUsePartId == input.EquipmentUsePartId)
                .WhereIf(!input.Code.IsNullOrWhiteSpace(), x => x.Code.Contains(input.Code))
                .WhereIf(!input.Card.IsNullOrWhiteSpace(), x => x.Card.Contains(input.Card))
                .WhereIf(input.InTimes != null && input.InTimes.Count > 0 && input.InTimes[0].HasValue, x => x.InTime >= input.InTimes[0] && x.InTime < input.InTimes[1])
                .WhereIf(input.OutHide, x => x.CurrentInOutState == InOutState.InServer)
                ;
        }

        /// <summary>
        /// Produces one page of equipment DTOs with the four lookup names filled in, plus a total
        /// count for the pager.
        /// </summary>
        public override async Task<PagedResultDto<EquipmentInfoDto>> GetListAsync(EquipmentInfoGetListInput input)
        {
            await CheckGetListPolicyAsync();

            // Used only for the total count: it has the filters but none of the joins below.
            var query = await CreateFilteredQueryAsync(input);
            // Repeats the filters from CreateFilteredQueryAsync, then chains four inner joins. A
            // row therefore reaches the page only when its category, use part, source and name ids
            // all match existing rows. Each join widens an anonymous object by one lookup so the
            // final projection holds all five entities.
            var queryableOrder = (await base.Repository.GetQueryableAsync())
                .WhereIf(input.EquipmentCategoryId.HasValue, x => x.EquipmentCategoryId == input.EquipmentCategoryId)
                .WhereIf(input.EquipmentUsePartId.HasValue, x => x.EquipmentUsePartId == input.EquipmentUsePartId)
                .WhereIf(!input.Code.IsNullOrWhiteSpace(), x => x.Code.Contains(input.Code))
                .WhereIf(!input.Card.IsNullOrWhiteSpace(), x => x.Card.Contains(input.Card))
                .WhereIf(input.InTimes != null && input.InTimes.Count > 0 && input.InTimes[0].HasValue, x => x.InTime >= input.InTimes[0] && x.InTime < input.InTimes[1])
                .WhereIf(input.OutHide, x => x.CurrentInOutState == InOutState.InServer)

                .Join(await _equipmentCategoryRepository.GetQueryableAsync(),
                x => x.EquipmentCategoryId,
                y => y.Id,
                (x, y) => new
                {
                    equipmentInfo = x,
                    equipmentCategory = y
                })
                .Join(await _usePartrepository.GetQueryableAsync(),
                xy => xy.equipmentInfo.EquipmentUsePartId,
                y => y.Id,
                (xy, y) => new
                {
                    equipmentInfo = xy.equipmentInfo,
                    equipmentCategory = xy.equipmentCategory,
                    equipmentUsePart = y
                })
                .Join(await _sourcerepository.GetQueryableAsync(),
                xyz => xyz.equipmentInfo.EquipmentSourceId,
                y => y.Id,
                (xyz, y) => new
                {
                    equipmentInfo = xyz.equipmentInfo,
                    equipmentCategory = xyz.equipmentCategory,
                    equipmentUsePart = xyz.equipmentUsePart,
                    equipmentSource = y
                })
                .Join(await _namerepository.GetQueryableAsync(),
                xyzm => xyzm.equipmentInfo.EquipmentNameId,
                y => y.Id,
                (xyzm, y) => new
                {
                    equipmentInfo = xyzm.equipmentInfo,
                    equipmentCategory = xyzm.equipmentCategory,
                    equipmentUsePart = xyzm.equipmentUsePart,
                    equipmentSource = xyzm.equipmentSource,
                    equipmentName = y
                })
                ;

            // Counts the unjoined filtered query, while the page below reads the joined query; a
            // filter change has to be made in both places to keep them in step.
            int count = await AsyncExecuter.CountAsync(query);
            // SkipCount and MaxResultCount select the page. For example, SkipCount 20 with
            // MaxResultCount 10 returns joined rows 21 to 30 in whatever order the store yields
            // them.
            var pager = queryableOrder.PageBy(input.SkipCount, input.MaxResultCount);
            var dtos = await AsyncExecuter.ToListAsync(pager);
            var result = new List<EquipmentInfoDto>();
            // Maps the equipment entity, then copies the Name of each joined lookup into the DTO;
            // operators, files and image are not loaded for list rows.
            foreach (var p in dtos)
            {
                var dto = ObjectMapper.Map<EquipmentInfo, EquipmentInfoDto>(p.equipmentInfo);
                dto.EquipmentCategoryName = p.equipmentCategory.Name;
                dto.EquipmentNameName = p.equipmentName.Name;
                dto.EquipmentSourceName = p.equipmentSource.Name;
                dto.EquipmentUsePartName = p.equipmentUsePart.Name;
                result.Add(dto);
            }
            return new PagedResultDto<Dtos.EquipmentInfoDto>(count, result);
        }
        /// <summary>
        /// Creates a record that always starts in service and, in the same call, adds a matching
        /// entry to the in/out history.
        /// </summary>
        public override async Task<EquipmentInfoDto> CreateAsync(CreateEquipmentInfoDto input)
        {
            await CheckCreatePolicyAsync();

            var entity = await MapToEntityAsync(input);
            // New equipment is forced into the InServer state regardless of input, which is the
            // state the OutHide filter keeps.
            entity.CurrentInOutState = InOutState.InServer;
            // Operators, files and image come from separate input fields and go through the
            // entity's setters, not through the object mapper.
            entity.SetOperUsers(input.OperUsers);
            entity.SetFileModels(input.FileModels);
            entity.SetEquipmentImgInfo(input.ImgFileModel);
            // Assigns the current tenant before either insert so the entity belongs to the
            // caller's tenant.
            TryToSetTenantId(entity);

            // The history row reads entity.Id, so the id must already be set by the mapping step.
            // InTime is required here because .Value on a null InTime throws
            // InvalidOperationException. This insert passes false for saving, so the write happens
            // later.
            await _inOutRecordRepository.InsertAsync(new EquipmentInOutRecord()
            {
                EquipmentInfoId = entity.Id,
                InOutState = InOutState.InServer,
                InOrOutTime = entity.InTime.Value
            }, false);

            // Inserted with autoSave, after the history row has been added.
            await Repository.InsertAsync(entity, autoSave: true);

            return await MapToGetOutputDtoAsync(entity);
        }
        /// <summary>
        /// Updates mapped fields plus operators, files and image; CurrentInOutState and the in/out
        /// history are left as they are.
        /// </summary>
        public override async Task<EquipmentInfoDto> UpdateAsync(Guid id, UpdateEquipmentInfoDto input)
        {
            await CheckUpdatePolicyAsync();
            // Loads the existing entity first so the mapper overwrites its fields in place rather
            // than building a new one.
            var entity = await GetEntityByIdAsync(id);
            await MapToEntityAsync(input, entity);
            entity.SetOperUsers(input.OperUsers);
            entity.SetFileModels(input.FileModels);
            entity.SetEquipmentImgInfo(input.ImgFileModel);

            // Saves immediately so the returned DTO reflects the stored state.
            await Repository.UpdateAsync(entity, autoSave: true);

            return await MapToGetOutputDtoAsync(entity);
        }
        /// <summary>
        /// Returns one record with its operators, files and image, which list results leave out,
        /// and with the four lookup names.
        /// </summary>
        public override async Task<EquipmentInfoDto> GetAsync(Guid id)
        {
            await CheckGetPolicyAsync();

            var entity = await GetEntityByIdAsync(id);
            var dto = await MapToGetOutputDtoAsync(entity);
            // These three values live behind entity getters, so the object mapper does not fill
            // them and they are copied here by hand.
            dto.OperUsers = entity.GetOperUsers();
            dto.FileModels = entity.GetFileModels();
            dto.ImgFileModel = entity.GetEquipmentImgInfo();

            // Each lookup name costs one FindAsync call, four round trips in all, instead of the
            // joins used by paging.
            dto.EquipmentCategoryName = (await _equipmentCategoryRepository.FindAsync(entity.EquipmentCategoryId)).Name;
            dto.EquipmentNameName = (await _namerepository.FindAsync(entity.EquipmentNameId)).Name;
            dto.EquipmentSourceName = (await _sourcerepository.FindAsync(entity.EquipmentSourceId)).Name;
            dto.EquipmentUsePartName = (await _usePartrepository.FindAsync(entity.EquipmentUsePartId)).Name;
            return dto;
        }


        /// <summary>
        /// Readable without any permission check; it repeats the detail load of GetAsync, then
        /// reshapes it into a label/value list plus repair and test history for a mobile screen.
        /// </summary>
        [AllowAnonymous]
        public async Task<MobileEquipmentInfoDto> GetNoPermissionAsync(Guid id)
        {
            var entity = await GetEntityByIdAsync(id);
            var dto = await MapToGetOutputDtoAsync(entity);
            dto.OperUsers = entity.GetOperUsers();
            dto.FileModels = entity.GetFileModels();
            dto.ImgFileModel = entity.GetEquipmentImgInfo();

            dto.EquipmentCategoryName = (await _equipmentCategoryRepository.FindAsync(entity.EquipmentCategoryId)).Name;
            dto.EquipmentNameName = (await _namerepository.FindAsync(entity.EquipmentNameId)).Name;
            dto.EquipmentSourceName = (await _sourcerepository.FindAsync(entity.EquipmentSourceId)).Name;
            dto.EquipmentUsePartName = (await _usePartrepository.FindAsync(entity.EquipmentUsePartId)).Name;
            // Only the image and the equipment name are carried over directly; everything else
            // goes into DeviceInfos as display strings.
            MobileEquipmentInfoDto mobileEquipmentInfoDto = new MobileEquipmentInfoDto();
            mobileEquipmentInfoDto.ImgFileModel = dto.ImgFileModel;
            mobileEquipmentInfoDto.Name = dto.EquipmentNameName;
            // The order of these entries is the order the labels appear in the output list.
            var deviceInfos = new List<DeviceInfo>();
            deviceInfos.Add(new DeviceInfo() { Label = "设备编码", Desc = dto.Code });
            deviceInfos.Add(new DeviceInfo() { Label = "设备型号", Desc = dto.Model });
            deviceInfos.Add(new DeviceInfo() { Label = "使用地点", Desc = dto.EquipmentUsePartName });
            // Operator names are joined with commas and no spaces, so operators A and B give
            // "A,B"; no operators give an empty string.
            deviceInfos.Add(new DeviceInfo() { Label = "操作负责人", Desc = string.Join(",", dto.OperUsers.Select(p => p.OperUserName)) });
            // Yields "否" only when the source name equals "自有" exactly; any other source name,
            // including a null one, yields "是".
            deviceInfos.Add(new DeviceInfo() { Label = "是否租赁", Desc = dto.EquipmentSourceName == "自有" ? "否" : "是" });
            // Formats the entry time as yyyy-MM-dd, or an empty string when InTime is null.
            deviceInfos.Add(new DeviceInfo() { Label = "进场时间", Desc = dto.InTime?.ToString("yyyy-MM-dd") ?? "" });
            // Three-way result: null gives an empty string, true gives "合格" and false gives "不合格".
            deviceInfos.Add(new DeviceInfo() { Label = "检测(验收)", Desc = dto.IsQualified == null ? "" : (dto.IsQualified.Value ? "合格" : "不合格") });
            mobileEquipmentInfoDto.DeviceInfos = deviceInfos;

            // Loads every repair record for this equipment, with no paging or sorting, and formats
            // both dates as yyyy-MM-dd strings.
            List<EquipmentRepairRecord> equipmentRepairRecords = await _equipmentRepairRecordRepository.GetListAsync(p => p.EquipmentInfoId == id);
            var resultRepairs = new List<MobileRepairRecord>();
            foreach (var re in equipmentRepairRecords)
            {
                MobileRepairRecord mobileRepairRecord = new MobileRepairRecord();
                mobileRepairRecord.RepairTime = re.RepairTime.ToString("yyyy-MM-dd");
                mobileRepairRecord.NextRepairTime = re.NextRepairTime.ToString("yyyy-MM-dd");
                mobileRepairRecord.RepairDesc = re.RepairDesc;
                resultRepairs.Add(mobileRepairRecord);
            }
            mobileEquipmentInfoDto.equipmentRepairRecords = resultRepairs;

            // Loads every test record for this equipment the same way, unpaged and unsorted.
            List<EquipmentTestRecord> equipmentTestRecords = await _equipmentTestRecordRepository.GetListAsync(p => p.EquipmentInfoId == id);
            var resTestResults = new List<MobileTestRecord>();
            foreach (var ri in equipmentTestRecords)
            {
                MobileTestRecord mobileTestRecord = new MobileTestRecord();
                mobileTestRecord.TestTime = ri.TestTime.ToString("yyyy-MM-dd");
                mobileTestRecord.NextTestTime = ri.NextTestTime.ToString("yyyy-MM-dd");
                // Uses the same null, true and false mapping as the equipment-level qualification
                // above.
                mobileTestRecord.IsQualified = ri.IsQualified == null ? "" : (ri.IsQualified.Value ? "合格" : "不合格");
                resTestResults.Add(mobileTestRecord);
            }
            mobileEquipmentInfoDto.equipmentTestRecords = resTestResults;

            return mobileEquipmentInfoDto;
        }
        /// <summary>
        /// Loads every equipment row with no filters or paging; lookup names and the getter-backed
        /// fields stay empty in these DTOs.
        /// </summary>
        public virtual async Task<ListResultDto<EquipmentInfoDto>> GetAllListAsync()
        {
            await CheckGetListPolicyAsync();
            var list = await _repository.GetListAsync();
            return new ListResultDto<EquipmentInfoDto>(
                ObjectMapper.Map<List<EquipmentInfo>, List<EquipmentInfoDto>>(list)
            );
        }
        /// <summary>
        /// Builds export rows with the same filters and joins as GetListAsync but no total count.
        /// It also copies operators, which list pages omit.
        /// </summary>
        private async Task<List<EquipmentInfoDto>> GetExcelListAsync(EquipmentInfoGetListInput input)
        {
            var queryableOrder = (await base.Repository.GetQueryableAsync())
                .WhereIf(input.EquipmentCategoryId.HasValue, x => x.EquipmentCategoryId == input.EquipmentCategoryId)
                .WhereIf(input.EquipmentUsePartId.HasValue, x => x.EquipmentUsePartId == input.EquipmentUsePartId)
                .WhereIf(!input.Code.IsNullOrWhiteSpace(), x => x.Code.Contains(input.Code))
                .WhereIf(!input.Card.IsNullOrWhiteSpace(), x => x.Card.Contains(input.Card))
                .WhereIf(input.InTimes != null && input.InTimes.Count > 0 && input.InTimes[0].HasValue, x => x.InTime >= input.InTimes[0] && x.InTime < input.InTimes[1])
                .WhereIf(input.OutHide, x => x.CurrentInOutState == InOutState.InServer)

                .Join(await _equipmentCategoryRepository.GetQueryableAsync(),
                x => x.EquipmentCategoryId,
                y => y.Id,
                (x, y) => new
                {
                    equipmentInfo = x,
                    equipmentCategory = y
                })
                .Join(await _usePartrepository.GetQueryableAsync(),
                xy => xy.equipmentInfo.EquipmentUsePartId,
                y => y.Id,
                (xy, y) => new
                {
                    equipmentInfo = xy.equipmentInfo,
                    equipmentCategory = xy.equipmentCategory,
                    equipmentUsePart = y
                })
                .Join(await _sourcerepository.GetQueryableAsync(),
                xyz => xyz.equipmentInfo.EquipmentSourceId,
                y => y.Id,
                (xyz, y) => new
                {
                    equipmentInfo = xyz.equipmentInfo,
                    equipmentCategory = xyz.equipmentCategory,
                    equipmentUsePart = xyz.equipmentUsePart,
                    equipmentSource = y
                })
                .Join(await _namerepository.GetQueryableAsync(),
                xyzm => xyzm.equipmentInfo.EquipmentNameId,
                y => y.Id,
                (xyzm, y) => new
                {
                    equipmentInfo = xyzm.equipmentInfo,
                    equipmentCategory = xyzm.equipmentCategory,
                    equipmentUsePart = xyzm.equipmentUsePart,
                    equipmentSource = xyzm.equipmentSource,
                    equipmentName = y
                })
                ;


            // Paging still applies, so the export holds only the rows in the requested SkipCount
            // and MaxResultCount window, not every match.
            var pager = queryableOrder.PageBy(input.SkipCount, input.MaxResultCount);
            var dtos = await AsyncExecuter.ToListAsync(pager);
            var result = new List<EquipmentInfoDto>();
            foreach (var p in dtos)
            {
                var dto = ObjectMapper.Map<EquipmentInfo, EquipmentInfoDto>(p.equipmentInfo);
                dto.EquipmentCategoryName = p.equipmentCategory.Name;
                dto.EquipmentNameName = p.equipmentName.Name;
                dto.EquipmentSourceName = p.equipmentSource.Name;
                dto.EquipmentUsePartName = p.equipmentUsePart.Name;
                // Operators are read from the entity's getter because the mapper does not carry
                // them.
                dto.OperUsers = p.equipmentInfo.GetOperUsers();
                result.Add(dto);
            }
            return result;
        }
        /// <summary>
        /// Export is guarded by the list permission, so anyone who can page the list can also
        /// download it.
        /// </summary>
        public virtual async Task<FileInfoModel> GetEquipmentInfosToExcel(EquipmentInfoGetListInput input)
        {
            await CheckGetListPolicyAsync();
            var dtos = await GetExcelListAsync(input);
            // The exporter receives the finished DTO list and returns the file description that
            // the caller downloads.
            return await _equipmentInfoExcelExporter.ExportToFile(dtos);
        }
    }
}
