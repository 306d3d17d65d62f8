namespace ServerProtocol.Universal
{
	/// <summary>
	/// The numeric values are wire codes with gaps; read rights are 16 to 22 and the matching write
	/// right is 8 higher.
	/// </summary>
	public enum RightType
	{
		EditUsers = 0,
		UploadFiles = 1,
		RequestOnlyLastPosition = 2,
		RequestAllDevices = 3,//AKA gisRignt
		ServerAdministrator = 4,
		EditAttributes = 6,

		ReadOwnDirectory = 16,
		ReadCamPhoto = 17,
		ReadDevFiles = 18,
		ReadConf = 19,
		ReadMessages = 20,
		ReadFromDevFiles = 21,
		ReadAnothersCatalogs = 22,

		/// <summary>
		/// Each write right equals its read right plus 8, for example ReadConf 19 and WriteConf 27.
		/// </summary>
		WriteOwnDirectory = 24,
		WriteCamPhoto = 25,
		WriteDevFiles = 26,
		WriteConf = 27,
		WriteMessages = 28,
		WriteFromDevFiles = 29,
		WriteAnothersCatalogs = 30,

		ControlServicedDevices = 32,//сontact only, checkbox is hidden
		DeviceConfOperator = 34,

		// for SchemeChangeRights
		SchemeCreate = 35,
		SchemeRead = 36,
		SchemeWrite = 37,
		SchemeDelete = 38,
		SchemeChangeRights = 39,//AKA   SchemeEdit
		// 036's rights calculator's name of the right to open a scheme
		SchemeAccess = SchemeRead,
		// 036's scheme sync's names of the rights on a scheme and its items
		CanReadScheme = SchemeRead,
		CanUpdateScheme = SchemeWrite,
		CanDeleteScheme = SchemeDelete,
		CanAddItemToScheme = SchemeCreate,
		SchemeItemsRead = SchemeRead,
		SchemeItemsEdit = SchemeWrite,
		// 036's scheme rights panel's names of the rights on a scheme's files: a revision added, read, written,
		// a version removed, the file's rights managed
		FileAddingRevision = SchemeCreate,
		FileReading = SchemeRead,
		FileWriting = SchemeWrite,
		FileRemovingVersion = SchemeDelete,
		FileManaging = SchemeChangeRights,
		// a key revision added to a scheme's file: no file gives its number, it takes the next after the scheme rights
		FileAddingKeyRevision = 40,
		// 036's scheme rights panel's rights of a holder on all the files (a status holder or an administrator) and
		// on the scheme list's access: no file gives their numbers, they take the next after the key revision
		WholeFileManaging = 41,
		Access = 42,
		// the same six as 036's rights panel base names them
		Read = FileReading,
		Write = FileWriting,
		Add = FileAddingRevision,
		Remove = FileRemovingVersion,
		Manage = FileManaging,
		AddKeyRev = FileAddingKeyRevision,
		// 036's rights manager's name of the right to list a scheme
		Select = SchemeRead,
		// 012's module shows a signed-in user the server's security tab when the user may manage its users
		ViewSecuritySettings = EditUsers
	}
}
