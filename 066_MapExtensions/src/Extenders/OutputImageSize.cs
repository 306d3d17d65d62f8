/*
 * Two image sizes whose underlying values, Medium 48 and Large 64, come out directly when cast to
 * int.
 */
namespace Map.Extensions.Extenders
{
    public enum OutputImageSize
    {
        Medium = 48,

        Large = 64
    }
}
