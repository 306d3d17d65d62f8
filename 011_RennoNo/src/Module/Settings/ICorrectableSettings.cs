namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Settings that can tell whether their values are in range and bring them back into range.
    /// </summary>
    public interface ICorrectableSettings
    {
        bool IsCorrect();

        void Correct();
    }
}
