// Part 019: the map's address search (AddressGeocoderService) runs its lookup on a worker and hands
// the outcome of the request back to the map panel's callbacks.
using System;
using System.Threading;
using JallaDex;
using Xunit;

namespace Tests.Part019
{
	public class AddressSearchTests
	{
		private static (string address, bool success, string error, GeoCoderResult[] results, string statuses) Search(AddressMode mode, string text)
		{
			var done = new ManualResetEventSlim();
			string address = null, error = null, statuses = "";
			bool success = false;
			GeoCoderResult[] results = null;
			var service = new AddressGeocoderService { Provider = mode };
			service.StatusCallback = busy => statuses += busy ? "+" : "-";
			service.ResultCallback = (r, a, s, e) => { results = r; address = a; success = s; error = e; done.Set(); };
			service.BeginLoad(text);
			Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
			return (address, success, error, results, statuses);
		}

		[Fact]
		public void AnOnlineSearchWithoutTheProgramsShellIsReportedAsAFailureOfThatAddress()
		{
			// the online providers are reached through the shell's proxy: with no shell the lookup fails
			var r = Search(AddressMode.Yandex, "Lenina 1");
			Assert.Equal("Lenina 1", r.address);
			Assert.False(r.success);
			Assert.False(string.IsNullOrEmpty(r.error));
			Assert.Null(r.results);
			Assert.Equal("+-", r.statuses);
		}

		[Fact]
		public void AnOfflineSearchAsksNoOnlineProviderAndSucceedsWithoutHits()
		{
			var r = Search(AddressMode.Offline, "Lenina 1");
			Assert.True(r.success);
			Assert.Null(r.results);
			Assert.Equal("+-", r.statuses);
		}
	}
}
