// A program shell for the UI plug-in tests: each call of the shell interface goes to a handler by
// method name; calls without one return the default value of their type.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Tests.PluginUI
{
	internal sealed class FakeShell : RealProxy
	{
		private readonly Dictionary<string, Func<object[], object>> handlers;

		private FakeShell(Dictionary<string, Func<object[], object>> handlers) : base(typeof(GarraTix.UI.IZennoDor))
		{
			this.handlers = handlers;
		}

		public static GarraTix.UI.IZennoDor Create(Dictionary<string, Func<object[], object>> handlers)
		{
			return (GarraTix.UI.IZennoDor)new FakeShell(handlers).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			var call = (IMethodCallMessage)msg;
			var method = (MethodInfo)call.MethodBase;
			object result = handlers.TryGetValue(method.Name, out var handler) ? handler(call.Args)
				: method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}
}
