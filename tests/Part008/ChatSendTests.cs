using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using AutoGRAPHChat;
using AutoGRAPHChat.UI;
using DataLoader;
using Xunit;

namespace Tests.Part008
{
    public class ChatSendTests
    {
        // An interface whose calls go to handlers by method name (others give defaults).
        private sealed class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, Func<object>> handlers;
            private Fake(Dictionary<string, Func<object>> handlers) : base(typeof(T)) => this.handlers = handlers;
            public static T Create(Dictionary<string, Func<object>> handlers) => (T)new Fake<T>(handlers).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object result = handlers.TryGetValue(call.MethodName, out var handler) ? handler()
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

        private static Chat NewChat(string folder, IDataLoader loader)
        {
            var chat = new Chat();
            chat.SetShell(Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object>> { ["get_UserDataFolder"] = () => folder }));
            var loaders = (ConcurrentDictionary<string, IDataLoader>)typeof(Chat).GetField("Loaders", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chat);
            loaders["srv"] = loader;
            return chat;
        }

        // 008: a message sent to a device is put on its server and kept in the chat's history, from which the chat
        // shows it again (as sent, by the operator); a device whose server the chat does not know gets nothing.
        [Fact]
        public void SentMessageIsStoredAndShownFromTheHistory()
        {
            string folder = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var puts = new List<string>();
                var loader = Fake<IDataLoader>.Create(new Dictionary<string, Func<object>>
                {
                    ["get_Host"] = () => "srv",
                    ["get_UserLogin"] = () => "operator",
                    ["PutFile"] = () => { puts.Add("put"); return new[] { new ResponsePutFile() }; },
                });
                var device = new DeviceInfo(Guid.NewGuid(), 4711, "car", "", "", "srv");
                using (var chat = NewChat(folder, loader))
                    Assert.True(chat.SendMessage(device, "hello driver"));
                Assert.Single(puts);

                var shown = new List<MessageEventArgs>();
                using (var chat = NewChat(folder, loader))
                {
                    chat.MessageAdding += (s, e) => shown.Add(e);
                    chat.LoadLastHistory(device);
                }

                var message = Assert.Single(shown);
                Assert.Equal("hello driver", message.Message);
                Assert.Equal("operator", message.Sender);
                Assert.True(message.IsSent);

                var errors = new List<AutoGRAPHChat.ErrorEventArgs>();
                using (var chat = NewChat(folder, loader))
                {
                    chat.Error += (s, e) => errors.Add(e);
                    Assert.False(chat.SendMessage(new DeviceInfo(Guid.NewGuid(), 4712, "other", "", "", "elsewhere"), "hi"));
                }

                Assert.Equal(ErrorType.NoLoginPas, Assert.Single(errors).Error);
                Assert.Single(puts);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
