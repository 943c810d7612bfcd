/*
 * Project service built on the generic CrudAppService, adding a SysNo-filtered list, per-year
 * counts and an upsert. CreateOrUpdateAsync finds or inserts a project by tenant, SysNo and Code
 * through GetOrCreateAsync, then copies the whole input onto it with UpdateAsync, so repeating a
 * key changes Name and Year rather than adding a project.
 */
using Zalvotia.Ics.ProjectManagement.Projects.Dtos;

using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.ProjectManagement.Projects
{
    public class ProjectInfoAppService(IRepository<ProjectInfo, Guid> repository) :
        CrudAppService<ProjectInfo, ProjectInfoDto, Guid, ProjectInfoPagedAndSortedResultRequestDto, CreateUpdateProjectInfoDto, CreateUpdateProjectInfoDto>(repository),
        IProjectInfoAppService
    {
        public async Task<ListResultDto<ProjectInfoDto>> GetAllListAsync(string sysNo = "Default")
        {
            var query = await Repository.GetQueryableAsync();
            // Called with no argument, it returns only projects whose SysNo is "Default".
            return new(query.Where(x => x.SysNo == sysNo).ToList().ConvertAll(MapToGetOutputDto));
        }

        public async Task<List<ProjectYearInfo>> GetAllProjectYearInfoAsync()
        {
            var query = await Repository.GetQueryableAsync();
            // Counts every project regardless of SysNo or tenant, in ascending year order; years
            // 1, 0 and 1 give (0, 1) then (1, 2).
            return query.GroupBy(x => x.Year).OrderBy(g => g.Key).Select(g => new ProjectYearInfo(g.Key, g.Count())).ToList();
        }

        public async Task<ProjectInfoDto> CreateOrUpdateAsync(Guid? tenantId, CreateUpdateProjectInfoDto input)
        {
            return await UpdateAsync((await GetOrCreateAsync(tenantId, input)).Id, input);
        }

        public async Task<ProjectInfoDto> GetOrCreateAsync(Guid? tenantId, CreateUpdateProjectInfoDto input)
        {
            var query = await Repository.GetQueryableAsync();
            var entity = query.FirstOrDefault(x => x.TenantId == tenantId && x.SysNo == input.SysNo && x.Code == input.Code);
            if (entity == null)
            {
                entity = MapToEntity(input);
                entity.TenantId = tenantId;
                await Repository.InsertAsync(entity);
            }
            return MapToGetOutputDto(entity);
        }
    }
}
