using System;
using System.IO;
using Xunit;
using ZennoDor.UI.Classes.AutoUpdater;

namespace Tests.Part037
{
	public class UpdateSourceUrlTests
	{
		// with no UpdateUrlRelease.txt / UpdateUrlBeta.txt beside the program the update check reads version.xml in the
		// default release or beta folder
		[Fact]
		public void TheDefaultUpdateSourcesNameVersionXmlInTheirFolder()
		{
			Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateUrlRelease.txt")));
			Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateUrlBeta.txt")));

			Assert.EndsWith("/AGPro7.2/version.xml", UpdateSourceUrl.GetReleaseUrl());
			Assert.EndsWith("/AGPro7.2Beta/version.xml", UpdateSourceUrl.GetBetaUrl());
		}
	}
}
