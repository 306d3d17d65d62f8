using GarraTix;
using System;
using System.Drawing;

#nullable enable
namespace AutoGRAPHMonitor.UI;


public class ElementItem
{
	public Guid ID { get; protected set; }
	/// <summary>
	/// Empty Guid means the node has no parent info.
	/// </summary>
	public Guid ParentID
	{
		get
		{
			GroupOrElementInfo? parent = From?.Parent;
			if(parent == null)
				return Guid.Empty;
			return parent.GUID;
		}
	}

	public string Name { get; protected set; }

	public int ImageID { get; set; }
	public string ImageName { get; set; }

	public readonly Image ImageBig;
	public readonly Image ImageSmall;

	public int ImageHue { get; set; }

	public int SerialNo;

	public readonly GroupOrElementInfo From;

	/// <summary>
	/// With ei null the image fields keep their defaults (null, 0); Name and ID are set either way.
	/// </summary>
	public ElementItem(GroupOrElementInfo from, ElementImage? ei)
	{
		ID = from.GUID;

		// проверяем параметр на null так как это событие приходит только в корневой элемент дерева (к которому нет точки входа)
		if(ei != null)
		{
			ImageName = ei.ImageName;
			ImageBig = ei.ImageBig;
			ImageHue = ei.ImageHue;
			ImageSmall = ei.ImageSmall;
		}
		// (иначе) иконки не трогем, все равно у них нет в базеданных иконок, мы их будем выбирать по имени
		// 23.10.2024: имя вносим обязательно
		Name = from.Name;

		From = from;
	}

	/// <summary>
	/// Big and small images share the one given image; name and hue override whatever the
	/// null-image call left.
	/// </summary>
	public ElementItem(GroupOrElementInfo from, string imageName, int imageHue, Image img) : this(from, null)
	{
		ImageName = imageName;
		ImageHue = imageHue;

		ImageBig = ImageSmall = img;
	}
}


public class ElementImage
{
	public readonly string ImageName;

	public readonly int ImageHue;

	public readonly Image ImageBig;
	public readonly Image ImageSmall;

	public ElementImage(string imageName, int imageHue, Image imageBig, Image imageSmall)
	{
		ImageName = imageName;
		ImageHue = imageHue;
		ImageBig = imageBig;
		ImageSmall = imageSmall;
	}
}
