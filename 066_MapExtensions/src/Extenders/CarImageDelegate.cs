/*
 * Delegate type that returns a string for the given MainImageProps and integer size.
 */
namespace Map.Extensions.Extenders
{
    using GarraTix;

    public delegate string CarImageDelegate(MainImageProps imageProps, int size);
}
