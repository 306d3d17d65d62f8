/*
 * Attributes that describe API methods and their parameters for reflection-based documentation.
 * APIDesc carries a description and optional text, APIMethodDesc adds an optional return type, and
 * APIExample may appear several times on one method.
 */
using System;

namespace AutoGRAPHService
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public class APIDesc : Attribute
    {
        public string Desc { get; set; }
        public string Text { get; set; }

        public APIDesc(string desc, string text = null)
        {
            Desc = desc;
            Text = text;
        }
        
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class APIExample : Attribute
    {
        public string Text { get; set; }

        public APIExample(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Derives from APIDesc, so a lookup for APIDesc also finds it; unlike its base, it may only be
    /// placed on methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class APIMethodDesc : APIDesc
    {
        public Type ReturnType { get; set; }

        public APIMethodDesc(string desc, string text = null, Type returnType = null) : base(desc, text)
        {
            ReturnType = returnType;
        }
    }
}
