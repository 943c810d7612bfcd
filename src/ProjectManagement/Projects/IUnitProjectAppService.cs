using Zalvotia.Ics.ProjectManagement.Projects.Dtos;

using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.ProjectManagement.Projects
{
    /// <summary>
    /// Standard CRUD for unit projects, with separate create and update DTOs.
    /// </summary>
    public interface IUnitProjectAppService :
         ICrudAppService< //Defines CRUD methods
            UnitProjectDto, //Used to show unit projects
            Guid, //Primary key of the unit project entity
            UnitProjectPagedAndSortedResultRequestDto, //Used for paging/sorting
            CreateUnitProjectDto, //Used to create
            UpdateUnitProjectDto> //Used to update
    {
        /// <summary>
        /// Unpaged list. projectId is nullable, and sysNo defaults to "Default".
        /// </summary>
        Task<ListResultDto<UnitProjectDto>> GetAllListAsync(Guid? projectId, string sysNo = "Default");

        /// <summary>
        /// Upsert takes the create DTO, not UpdateUnitProjectDto, and the tenant id explicitly.
        /// </summary>
        Task<UnitProjectDto> CreateOrUpdateAsync(Guid? tenantId, CreateUnitProjectDto input);

        Task<UnitProjectDto> GetOrCreateAsync(Guid? tenantId, CreateUnitProjectDto input);

    }
}
