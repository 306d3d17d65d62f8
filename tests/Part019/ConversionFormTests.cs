// Part 019: the vector-map conversion form lists every file of the map's folder, each with the conversion
// saved for it in ConvertMapToMp.json, or a new one (unknown figure: a line, the default type).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using JallaDex.UI;
using Maler;
using Xunit;

namespace Tests.Part019
{
	public class ConversionFormTests
	{
		// the program's shell as the form uses it: only its log, which keeps what is logged
		private sealed class Proxy : RealProxy
		{
			private readonly System.Func<IMethodCallMessage, object> answer;
			private Proxy(System.Type type, System.Func<IMethodCallMessage, object> answer) : base(type) { this.answer = answer; }
			public static T Create<T>(System.Func<IMethodCallMessage, object> answer) => (T)new Proxy(typeof(T), answer).GetTransparentProxy();
			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				return new ReturnMessage(answer(call), call.Args, call.ArgCount, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void TheFormListsEachFileOfTheMapsFolderWithItsSavedConversion()
		{
			var dir = Path.Combine(Path.GetTempPath(), "map-conv-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				File.WriteAllText(Path.Combine(dir, "city.map"), "");
				File.WriteAllText(Path.Combine(dir, "roads.dat"), "");
				ConvertMapToMpAll.SaveToJson(new ConvertMapToMpAll(new List<ConvertMapToMp> { new ConvertMapToMp("roads.dat", TypeGeoObject.Polygon, 5) }, 1), Path.Combine(dir, "ConvertMapToMp.json"));

				var logged = new List<string>();
				var log = Proxy.Create<GarraTix.ILoggerProvider>(c => { logged.Add((string)c.Args[0]); return null; });
				var shell = Proxy.Create<GarraTix.UI.IZennoDor>(c => c.MethodName == "get_Logger" ? log : null);
				using (var form = new ConvertTypeMapForm { SourcePath = Path.Combine(dir, "city.map"), AppShell = shell })
				{
					form.Show();
					var grid = (DevExpress.XtraGrid.GridControl)typeof(ConvertTypeMapForm).GetField("gridControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					var rows = ((IEnumerable<ConvertTypeMapForm.ImportMapParam>)grid.DataSource).ToDictionary(r => r.FileName);

					Assert.Equal(new[] { "ConvertMapToMp.json", "city.map", "roads.dat" }, rows.Keys.OrderBy(k => k, System.StringComparer.Ordinal));
					Assert.Equal((TypeGeoObject.Polygon, 5), (rows["roads.dat"].figure, rows["roads.dat"].type));
					Assert.Equal((TypeGeoObject.Polyline, 1048574), (rows["city.map"].figure, rows["city.map"].type));
				}
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
