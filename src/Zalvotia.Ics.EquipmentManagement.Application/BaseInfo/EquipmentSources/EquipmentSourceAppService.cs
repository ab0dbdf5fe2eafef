/*
 * Serves create, read, update, delete, listing, import and export for equipment source records on
 * top of the framework's generic CRUD service. Listing and export share one filter built from
 * optional name and number fragments. Import reads a spreadsheet that was saved earlier in the
 * temporary blob container under a file token. It creates each row through the inherited create
 * path and returns a text summary of the rows that failed. Export runs the filtered query without
 * paging and passes the mapped DTOs to the Excel exporter, which returns a file descriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Exporting;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Importing;
using Zalvotia.Ics.StaffManagement.FileManage;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.BlobStoring;
using Volo.Abp.Domain.Repositories;
using Domain = Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;


namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources
{
    public class EquipmentSourceAppService : Volo.Abp.Application.Services.CrudAppService<
        Domain.EquipmentSource,
        EquipmentSourceDto,
        Guid,
        EquipmentSourceGetListInput,
        CreateEquipmentSourceDto,
        UpdateEquipmentSourceDto>
        , IEquipmentSourceAppService
    {
        
        private readonly IEquipmentSourceExcelExporter _equipmentSourceExcelExporter;
        private readonly IBlobContainer<TempFileSystemBlobContainer> _tempBlobContainer;
        private readonly IEquipmentSourceListExcelDataReader _equipmentSourceListExcelDataReader;
        private readonly IEquipmentSourceRepository _repository;

        /// <summary>
        /// The base class checks these permissions before each matching operation. Reading one
        /// record and listing share the base permission, while create, update and delete each need
        /// their own.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentSource";
        protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentSource";
        protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentSource.Create";
        protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentSource.Update";
        protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentSource.Delete";

        public EquipmentSourceAppService(IEquipmentSourceRepository repository, IEquipmentSourceExcelExporter equipmentSourceExcelExporter,
            IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer, IEquipmentSourceListExcelDataReader equipmentSourceListExcelDataReader)
            : base(repository)
        {
            _repository = repository;
            _equipmentSourceExcelExporter = equipmentSourceExcelExporter;
            _tempBlobContainer = tempBlobContainer;
            _equipmentSourceListExcelDataReader = equipmentSourceListExcelDataReader;
        }


        /// <summary>
        /// Each filter is added only when its input is non-blank and matches by substring, so the
        /// name "pump" keeps "Water Pump A". With both inputs blank, the base query is returned
        /// unchanged.
        /// </summary>
        protected override async Task<IQueryable<Domain.EquipmentSource>> CreateFilteredQueryAsync(EquipmentSourceGetListInput input)
        {
            return (await base.CreateFilteredQueryAsync(input)).WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name))
                 .WhereIf(!input.No.IsNullOrWhiteSpace(), x => x.No.Contains(input.No));
        }




        public virtual async Task<ListResultDto<EquipmentSourceDto>> GetAllListAsync()
        {

            // Reads every record with no filter, sorting or paging, then maps the whole list.
            var result = await _repository.GetListAsync();
            return new ListResultDto<EquipmentSourceDto>(
                ObjectMapper.Map<List<Domain.EquipmentSource>, List<EquipmentSourceDto>>(result)
            );
        }


        /// <summary>
        /// 导入，读取excel并创建
        /// </summary>
        [Authorize("EquipmentManagement.EquipmentSource.Import")]
        public virtual async Task<string> ImportCreateOrUpdateEquipmentSources(FileInfoModel input)
        {

            // The bytes stored under the token go straight to the Excel reader.
            var bytes = await _tempBlobContainer.GetAllBytesOrNullAsync(input.FileToken);
            var equipmentSources = _equipmentSourceListExcelDataReader.GetEquipmentSourcesFromExcel(bytes);
            // When no rows are read, the method returns early and the temporary blob stays in
            // place.
            if (equipmentSources == null || !equipmentSources.Any())
            {
                return "未读取到有效的客户信息数据！";
            }

            // The blob is removed before any rows are created, so the same token cannot be used to
            // retry the import.
            await _tempBlobContainer.DeleteAsync(input.FileToken);
            var invalidEquipmentSources = await CreateEquipmentSources(equipmentSources);
            if (!invalidEquipmentSources.Any())
            {
                return "全部导入成功！";
            }
            var invalidEquipmentSourceMemoBuilder = new StringBuilder();
            foreach (var invalidEquipmentSource in invalidEquipmentSources)
            {
                // Writes one line per failed row, giving its Excel row index and the recorded
                // error text.
                invalidEquipmentSourceMemoBuilder.Append($"第{invalidEquipmentSource.ExcelRowIndex}行数据：{invalidEquipmentSource.Exception}\r\n");
            }
            // Compares the counts to phrase the total: 10 rows with 3 failures append that 7 were
            // imported, while 10 failures out of 10 append that none were.
            if (invalidEquipmentSources.Count == equipmentSources.Count)
            {
                invalidEquipmentSourceMemoBuilder.Append("没有一条数据被成功导入！\r\n");
            }
            else
            {
                invalidEquipmentSourceMemoBuilder.Append($"有{equipmentSources.Count - invalidEquipmentSources.Count}条数据被成功导入！\r\n");
            }

            return invalidEquipmentSourceMemoBuilder.ToString();
        }

        /// <summary>
        /// Returns only the rows that failed; an empty list means every row was created.
        /// </summary>
        private async Task<List<ImporEquipmentSourceDto>> CreateEquipmentSources(List<ImporEquipmentSourceDto> importDtos)
        {
            var invalidEntities = new List<ImporEquipmentSourceDto>();

            foreach (var importDto in importDtos)
            {
                // Rows rejected by their own check are collected without an error being set here.
                if (!importDto.CanBeImported())
                {
                    invalidEntities.Add(importDto);
                    continue;
                }

                try
                {
                    var createDto = ObjectMapper.Map<ImporEquipmentSourceDto, CreateEquipmentSourceDto>(importDto);
                    // Going through the inherited create method applies the create permission
                    // check, so an importer also needs the create permission.
                    await CreateAsync(createDto);

                }
                catch (UserFriendlyException exception)
                {
                    // A friendly exception keeps only its message, while any other exception
                    // records its full text, including the stack trace.
                    importDto.Exception = exception.Message;
                    invalidEntities.Add(importDto);
                }
                catch (Exception exception)
                {
                    importDto.Exception = exception.ToString();
                    invalidEntities.Add(importDto);
                }
            }

            return invalidEntities;
        }






        /// <summary>
        ///  下载excel
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Authorize("EquipmentManagement.EquipmentSource.Export")]
        public virtual async Task<FileInfoModel> GetEquipmentSourcesToExcel(EquipmentSourceGetListInput input)
        {
            // Uses the filtered query without paging, so every matching record is exported.
            var query = await CreateFilteredQueryAsync(input);

            var data = await AsyncExecuter.ToListAsync(query);
            var dtos = ObjectMapper.Map<List<Domain.EquipmentSource>, List<EquipmentSourceDto>>(data);

            return await _equipmentSourceExcelExporter.ExportToFile(dtos);
        }
    }
}
