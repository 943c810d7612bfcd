/*
 * Input and output shapes for the two project app services, copied to and from entities by
 * matching property names. Create inputs default SysNo to "Default", which is the value the list
 * methods filter on when no SysNo is given.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.ProjectManagement.Projects.Dtos
{
    public class ProjectInfoDto : EntityDto<Guid>
    {
        public Guid? TenantId { get; set; }
        public string SysNo { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Year { get; set; }
    }

    public class CreateUpdateProjectInfoDto
    {
        public string SysNo { get; set; } = "Default";
        public string Code { get; set; }
        public string Name { get; set; }
        public int Year { get; set; }
    }

    public class ProjectInfoPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
    {
    }

    /// <summary>
    /// One row of the per-year summary: a year and how many projects have it.
    /// </summary>
    public record ProjectYearInfo(int Year, int ProjectCount);

    public class UnitProjectDto : EntityDto<Guid>
    {
        public Guid? TenantId { get; set; }
        public string SysNo { get; set; }
        public Guid ProjectId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class CreateUnitProjectDto
    {
        public string SysNo { get; set; } = "Default";
        public Guid ProjectId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Only Code and Name exist here, so an update can never change a unit project's SysNo,
    /// ProjectId or tenant.
    /// </summary>
    public class UpdateUnitProjectDto
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class UnitProjectPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
    {
    }
}
