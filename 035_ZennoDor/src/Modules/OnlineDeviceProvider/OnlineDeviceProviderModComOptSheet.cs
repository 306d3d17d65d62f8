namespace ZennoDor.Modules.OnlineDeviceProvider
{
	using System.ComponentModel;

	using GarraTix;

	using A;

	/// <summary>The online device provider mod com opt sheet.</summary>
	public class OnlineDeviceProviderModComOptSheet : ModuleControl
	{
		/// <summary>Required designer variable.</summary>
		private IContainer components = null;

		/// <summary>The com online queries should be performed in background.</summary>
		private DevExpress.XtraEditors.CheckEdit checkComUnitsInBackground;

		/// <summary>Initializes a new instance of the <see cref="OnlineDeviceProviderModComOptSheet"/> class.</summary>
		public OnlineDeviceProviderModComOptSheet()
		{
			// This sheet has a single background-loading check box, bound through the inherited bs
			// source, and no load-time logic.
			InitializeComponent();
		}

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">TRUE if managed resources should be disposed; otherwise, FALSE.</param>
		protected override void Dispose(
			bool disposing)
		{
			// Managed components are released only on explicit disposal, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>The component designer generated code.</summary>
		private void InitializeComponent()
		{
			this.checkComUnitsInBackground = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkComUnitsInBackground.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// COM_UNITS_IN_BACKGROUND
			//
			this.checkComUnitsInBackground.DataBindings.Add(new System.Windows.Forms.Binding(ac.ulg(145450), this.bs, ac.ulg(223849), true));
			this.checkComUnitsInBackground.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkComUnitsInBackground.Location = new System.Drawing.Point(0, 0);
			this.checkComUnitsInBackground.Name = ac.ulg(223884);
			this.checkComUnitsInBackground.Properties.Caption = ac.ulg(223935);
			this.checkComUnitsInBackground.Size = new System.Drawing.Size(360, 19);
			this.checkComUnitsInBackground.TabIndex = 0;
			//
			// OnlineDeviceProviderModComOptSheet
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.checkComUnitsInBackground);
			this.Name = ac.ulg(224000);
			this.Size = new System.Drawing.Size(360, 206);
			this.Text = ac.ulg(37349);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkComUnitsInBackground.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
