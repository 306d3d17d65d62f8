/*
 * Pairs an untyped map object with a file name and an index set when it is constructed.
 */
using System;

namespace JallaDex
{
    public class ClassWithPointerMap
    {
        public object objectMap;
        public string AbsFileName;
        public int Index;
        public ClassWithPointerMap(int Index)
        {
            this.Index = Index;
        }
    }
}
