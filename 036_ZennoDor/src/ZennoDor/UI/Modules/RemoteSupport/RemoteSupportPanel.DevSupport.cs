namespace ZennoDor.UI.Modules.RemoteSupport
{
	public partial class RemoteSupportPanel
	{
		// the developer's support rows, below the partner's (as 037's panel lists them)
		private void UpdateSupportProgs()
		{
			grivView.BeginUpdate();
			dataSource.Add(new Info(StrWorkingTimeHeader + ":", StrWorkingTimeText, StrDevSupport));
			dataSource.Add(new Info(StrPhone + ":", "+7 (000) 000-00-03", StrDevSupport));
			dataSource.Add(new Info("E-mail:", "support@vendor.example", StrDevSupport));
			dataSource.Add(new Info("http://www.vendor.example/", "www.vendor.example", StrDevSupport));
			grivView.EndUpdate();
			gridControl.RefreshDataSource();
		}
	}
}
