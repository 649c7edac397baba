/*
 * Project subclass with only a pass-through constructor.
 */
namespace Shared.ProjectManagement
{
    using Models;

    public class ProjectManager : Project
    {
        public ProjectManager() : base()
        {
        }
    }
}
