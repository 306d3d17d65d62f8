/*
 * Wraps a server protocol binary file record as an explorer item, passing each IBinaryFile
 * property through to the record's own getters and setters. The constructor subscribes to the
 * record's PropertyChanged and re-raises every notification with this item as sender, so bindings
 * on the item see changes made directly to the record.
 */
using System;
using DevExpress.Images;
using DevExpress.Utils;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form.ExplorerItems
{
	public partial class BinaryFileItem : ExplorerItem2, System.ComponentModel.INotifyPropertyChanged, IBinaryFile
	{
		#region Variables ------------------------------------------------------

		private readonly ServerProtocol.Structure.BinaryFile binaryFile;

		#endregion

		#region Properties -----------------------------------------------------

		public ServerProtocol.Structure.BinaryFile BinaryFile => this.binaryFile;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public int DeviceSerialNumber
		{
			get { return this.BinaryFile.DeviceSerialNumber; }
			set { this.BinaryFile.DeviceSerialNumber = value; }
		}

		#region IBinaryFile members ----------------------------------

		public override string Name
		{
			get { return this.BinaryFile.Name; }
			// Assignments are ignored, so the name can only change through the wrapped record.
			set { }
		}

		/// <summary>
		/// The unique name follows the record's name, so two items over equally named records share
		/// one.
		/// </summary>
		public override string UniqueName => this.Name;

		public FileType Type
		{
			get { return this.BinaryFile.Type; }
			set { this.BinaryFile.Type = value; }
		}

		public DateTime Date
		{
			get { return this.BinaryFile.Date; }
			set { this.BinaryFile.Date = value; }
		}

		public FileSizeStatus Status => this.BinaryFile.Status;

		public int SizeOnClient
		{
			get { return this.BinaryFile.SizeOnClient; }
			set { this.BinaryFile.SizeOnClient = value; }
		}

		public int SizeOnServer
		{
			get { return this.BinaryFile.SizeOnServer; }
			set { this.BinaryFile.SizeOnServer = value; }
		}

		public byte[] BinaryData
		{
			get { return this.BinaryFile.BinaryData; }
			set { this.BinaryFile.BinaryData = value; }
		}
		#endregion
		#endregion

		#region Constructors ---------------------------------------------------

		public BinaryFileItem(ServerProtocol.Structure.BinaryFile binaryFile)
		{
			if (binaryFile == null)
			{
				// Rejected up front, because every property dereferences the record with no null
				// check.
				throw new ArgumentNullException(nameof(binaryFile));
			}
			this.binaryFile = binaryFile;
			// The record's event now holds a reference to this item, so the item stays reachable
			// for as long as the record is.
			binaryFile.PropertyChanged += this.BinaryFile_PropertyChanged;
		}
		#endregion

		#region Event handlers -------------------------------------------------

		private void BinaryFile_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Copying to a local prevents a null call if the last handler is removed between the
			// check and the call.
			System.ComponentModel.PropertyChangedEventHandler X = this.PropertyChanged;
			if (X != null)
			{
				// The original event args are reused, so subscribers receive the record's property
				// name unchanged.
				X(this, e);
			}
		}
		#endregion

	}
}
