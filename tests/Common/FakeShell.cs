// The one proxy fake of the tests: an interface whose calls go to handlers by method name; calls
// without one return the default value of their type. FakeShell makes the program shell of the UI
// plug-in tests from it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Tests
{
	internal sealed class Fake<T> : RealProxy
	{
		private readonly Dictionary<string, Func<object[], object>> handlers;

		private Fake(Dictionary<string, Func<object[], object>> handlers) : base(typeof(T)) => this.handlers = handlers;

		public static T Create(Dictionary<string, Func<object[], object>> handlers) => (T)new Fake<T>(handlers).GetTransparentProxy();

		public override IMessage Invoke(IMessage msg)
		{
			var call = (IMethodCallMessage)msg;
			var type = ((MethodInfo)call.MethodBase).ReturnType;
			object result = handlers.TryGetValue(call.MethodName, out var handler) ? handler(call.Args)
				: type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}
}

namespace Tests.Common
{
	internal static class FakeShell
	{
		public static GarraTix.UI.IZennoDor Create(Dictionary<string, Func<object[], object>> handlers) => Fake<GarraTix.UI.IZennoDor>.Create(handlers);
	}
}
