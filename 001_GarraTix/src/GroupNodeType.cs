using System;

namespace GarraTix
{
	/// <summary>
	/// The data layer stores the kind of an organisation tree node in its Type column: 0 a group,
	/// 1 an element (the migrations write (int)Group and (int)Node), so those names carry
	/// these numbers.
	/// </summary>
	public enum GroupNodeType
	{
		Group = 0,
		OrganizationTreeGroup = 0,
		ITEM = 1,
		Node = 1,
		OrganizationTreeElement = 1,
		Element = 1,
		Item = 1,
		GNT_ELEMENT = 1,
		GNT_GROUP = 0,
		GroupPoint = 1,
		Dev = 1,
		None = 2,
		// a node that stands for no source (the element selector's "no sources" line)
		RootTerminal = 3,
		Saved = 4,
		// the top node of an element list, above its groups (the properties registry's access walk starts there)
		Root = 5,
		// a channel merged from others (the command sender offers no commands on it)
		Merged = 6,

		// the names 035's element nodes use where 036's use Element and Group (a device node carries the element
		// settings, number and serial number)
		ELEMENT = 1,
		DeviceGroup = 1,
		GROUP = 0,
		Sensors = 0,
		// a group as the schedule's geofence picker names it (only groups may be chosen there)
		Physical = 0,
		// a device's node, as the tachograph tree names it
		Device = 1,
		// the same, as 036's forced resort of the data names it
		DEVICE = 1,
		// 039's name for the device node, the one that carries a serial number
		Perspective = 1,
		// the map module's device page: a group of elements (only a group may be marked a task group)
		Elements = 0,
		// a node that holds others (OtherExtenders walks into it), and the node whose names OtherExtenders.parse reads (an element)
		Container = 0,
		Undefined = 1,
		// the names 035's GlobalSettingsConstructor uses: the root group of a list, the nodes that carry the device settings, a group and an element
		ExtendableGroup = 0,
		PIDGroup = 1,
		GroupNode = 0,
		ElementNode = 1,
		// a geofence that is an area (the viewer's area reports take the geofence elements)
		Area = 1,
		// a car row (an element) as 004's report extenders and 055's converters name it
		Object = 1,
		// the names 035's knot uses: a folder and a subgroup are groups; a geofence, a task and a task step are elements
		Folder = Group,
		SubGroup = Group,
		GeoFence = Element,
		Task = Element,
		Step = Element,
		// the graphs viewer's debug overlay: a node with children and a leaf
		IntermediateNode = Group,
		BottomNode = Element,
		// an element, whose own (element) settings 036's element editor edits
		ElementSettings = Element,
		// a device's service node (the registry's tree draws it with the services' image)
		Service = 7,
		// a node that is neither a group nor an element: 036's element editor leaves its image to the tree
		State = None,
		// as 036's element selector and virtual tree editor name them
		DeviceNode = Device, FOLDER = Group, HasNoSource = RootTerminal, deviceUnit = Element, element = Element, group = Group, none = None,
		gntRoot = Root, gntDevice = Device, fsgroup = Group, fsdevice = Element,
		// the nodes their switches tell apart from a group and an element: a source under an element, a dynamic and a static virtual
		// group, a sub-element, a virtual device, a greyed folder, a source, a property, and the element and group templates
		SourceElement = 20, Dynamic, Static, SubElement, fsvirtualdevice, GRAY_FOLDER, Source, gntProperty, ElementTemplate, GroupTemplate, UsingGroupTemplate,
		// the properties registry's tree: a virtual and a real group, and a group pointer (its group column takes a number)
		Virtual = 40, Real, GroupPointer,
		// a node under a device: 036's photo loader takes its parent, the device
		PseudoGroup = SourceElement,
		// as 036's trips selector names a node: a group (detector), an element in one (channel)
		Channel = Element, Detector = Group,
		// 012's task creator's name for an element (a device node)
		enElement = Element,
		// 012's photo tab: a node under a device (it takes the device)
		DeviceModule = PseudoGroup,
		Unit = Element,
		// the OLE server's name for a group of the devices list (its groups, whose elements are its cars)
		Server = Group,
	}
}
