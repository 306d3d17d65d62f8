/*
 * Single-method sink that receives exceptions reported as errors.
 */
namespace ServerProtocol
{
    public interface IErrorLogger
    {
        void Error(System.Exception e);
    }
}
