/*
 * Unit project service on the generic CrudAppService whose upsert key adds ProjectId to tenant,
 * SysNo and Code. CreateOrUpdateAsync finds or inserts through GetOrCreateAsync, then updates the
 * match from an UpdateUnitProjectDto holding only Code and Name.
 */
using Zalvotia.Ics.ProjectManagement.Projects.Dtos;

using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.ProjectManagement.Projects
{
    public class UnitProjectAppService(IRepository<UnitProject, Guid> repository) :
        CrudAppService<UnitProject, UnitProjectDto, Guid, UnitProjectPagedAndSortedResultRequestDto, CreateUnitProjectDto, UpdateUnitProjectDto>(repository),
        IUnitProjectAppService
    {
        public async Task<ListResultDto<UnitProjectDto>> GetAllListAsync(Guid? projectId, string sysNo = "Default")
        {
            var query = await Repository.GetQueryableAsync();
            // A null projectId drops the project condition, so every unit project with that SysNo
            // is listed.
            return new(query.Where(x => x.SysNo == sysNo && (projectId == null || x.ProjectId == projectId)).ToList().ConvertAll(MapToGetOutputDto));
        }

        public async Task<UnitProjectDto> CreateOrUpdateAsync(Guid? tenantId, CreateUnitProjectDto input)
        {
            // Code is part of the lookup key and so already matches; in effect only Name changes.
            return await UpdateAsync((await GetOrCreateAsync(tenantId, input)).Id, new UpdateUnitProjectDto { Code = input.Code, Name = input.Name });
        }

        public async Task<UnitProjectDto> GetOrCreateAsync(Guid? tenantId, CreateUnitProjectDto input)
        {
            var query = await Repository.GetQueryableAsync();
            var entity = query.FirstOrDefault(x => x.TenantId == tenantId && x.SysNo == input.SysNo && x.ProjectId == input.ProjectId && x.Code == input.Code);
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
