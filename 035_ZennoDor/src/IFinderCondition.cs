namespace ZennoDor
{
    /// <summary>
    /// The test a finder applies to a value: true when the value counts as found.
    /// </summary>
    internal interface IFinderCondition<T>
    {
        bool Condition(T val);
    }
}
