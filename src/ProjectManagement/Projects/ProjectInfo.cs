/*
 * Stored project, keyed by a Guid Id; the upsert finds an existing one by TenantId, SysNo and Code
 * together.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.ProjectManagement.Projects
{
    public class ProjectInfo : AggregateRoot<Guid>
    {
        public Guid? TenantId { get; set; }
        public string SysNo { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Year { get; set; }
    }
}
