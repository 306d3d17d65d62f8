namespace ZennoDor.UI
{
    // The pairs that TranslatorForm's language-file query builds (a module with its assembly's name, that with the
    // language file's name, that with the file's path).
    internal sealed class Pair<TFirst, TSecond>
    {
        public TFirst First { get; }
        public TSecond Second { get; }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
    }

    internal sealed class Couple<THead, TTail>
    {
        public THead Head { get; }
        public TTail Tail { get; }

        public Couple(THead head, TTail tail)
        {
            Head = head;
            Tail = tail;
        }
    }

    internal sealed class Duple<TLeft, TRight>
    {
        public TLeft Left { get; }
        public TRight Right { get; }

        public Duple(TLeft left, TRight right)
        {
            Left = left;
            Right = right;
        }
    }
}
