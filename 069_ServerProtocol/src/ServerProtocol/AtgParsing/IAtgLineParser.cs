/*
 * Declares a contract that turns one text line into an untyped object.
 */
namespace ServerProtocol.AtgParsing
{
    internal interface IAtgLineParser
    {
        object ParseLine(string line);
    }
}
