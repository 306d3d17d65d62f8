// 012's files (namespaces RennoNo.UI.*) name the classes that its core part 011 holds in the
// same tree without ".UI" (RennoNo.Module.*, RennoNo.Controls) without naming those namespaces.
global using RennoNo;
global using RennoNo.Controls;
global using RennoNo.Module;
global using RennoNo.Module.Form;
global using RennoNo.Module.Form.ExplorerItems;
global using RennoNo.Module.Form.Settings;
global using RennoNo.Module.Loading;
global using RennoNo.Module.Loading.LoadingTask;
global using RennoNo.Module.Settings;
// The loading tasks (Loading/LoadingTask/FileLoadingTask.cs) use the framework's common namespaces without naming them.
global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Threading;
global using System.Threading.Tasks;
// The log loading task checks its cancel event through the protocol's extension class, which it names so.
global using ManualResetEventExtensionMethods = ServerProtocol.ProtocolExtensions;
// The servers' explorer (Form/Settings/ExplorerForm*.cs) marks its items active through the protocol's IActivatable
// (011's RennoNo.IActivatable, of the same shape, is named by none of 012's files).
global using IActivatable = ServerProtocol.Structure.IActivatable;
