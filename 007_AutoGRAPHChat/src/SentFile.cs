/*
 * Chat message subtype with no members, saved under the "SentFile" discriminator.
 */
namespace AutoGRAPHChat
{
    public class SentFile : ChatMessage { }
}
