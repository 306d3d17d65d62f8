/*
 * Hands out IVectorMap renderers by file name, and each file can be switched off and on with
 * Disable and Enable.
 */
using Maler;
namespace AutoGRAPH.Extensions {
    public interface IVectorRenderFactory {
        IVectorMap GetRenderer(string fileName);
        void Disable(string fileName);
        void Enable(string fileName);
    }
}
