/*
 * A single action invoked with a BaseOrganizationItem and a GroupStore.
 */
using ZennoDor;
using DBLayer;

namespace ImportExport {
    public interface IPreImportAction {
        void Invoke(BaseOrganizationItem item, GroupStore store);
    }
}
