using Zalvotia.Ics.ProjectManagement.Projects.Dtos;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.ProjectManagement.Projects
{
    /// <summary>
    /// Standard CRUD for project info, where create and update share one DTO, plus listing and
    /// upsert operations.
    /// </summary>
    public interface IProjectInfoAppService :
        ICrudAppService< //Defines CRUD methods
            ProjectInfoDto, //Used to show project info
            Guid, //Primary key of the project info entity
            ProjectInfoPagedAndSortedResultRequestDto, //Used for paging/sorting
            CreateUpdateProjectInfoDto, //Used to create
            CreateUpdateProjectInfoDto> //Used to update
    {
        /// <summary>
        /// Unpaged list. Callers that omit sysNo get "Default".
        /// </summary>
        Task<ListResultDto<ProjectInfoDto>> GetAllListAsync(string sysNo = "Default");
        Task<List<ProjectYearInfo>> GetAllProjectYearInfoAsync();
        /// <summary>
        /// Both operations take the tenant id explicitly as a nullable Guid instead of using the
        /// ambient tenant.
        /// </summary>
        Task<ProjectInfoDto> CreateOrUpdateAsync(Guid? tenantId, CreateUpdateProjectInfoDto input);

        Task<ProjectInfoDto> GetOrCreateAsync(Guid? tenantId, CreateUpdateProjectInfoDto input);
    }
}
