/*
 * Extension helpers used by a monitoring UI. They paint list cells, format an address, find the
 * Monday that starts a week, and turn objects into SharpSerializer byte arrays (optionally
 * gzipped) and back. They also assemble a flat parameter tree and tinted element icons from data
 * fetched through an IZennoDor client. BuildParameterTree runs FillTreeParameters twice, once for
 * regular and once for static parameters, over one shared list. GetElementImages produces each
 * tinted icon through ApplyHueToImage with one shared ImageAttributes. The serialize and
 * deserialize pair share one static serializer and must be given the same compress flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AddressBaseAga2;
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPHMonitor.UI;
using Polenter.Serialization;

internal static class ShellExtensions
{
	/// <summary>
	/// The area grows rather than shrinks: it moves up 1 pixel, then widens by 2 on every side.
	/// Rect (10,10,20,20) becomes (10,9,20,20), then (8,7,24,24).
	/// </summary>
	public static void FillInsetRectangle(this Graphics graphics, Rectangle rect, Brush brush)
	{
		var fillRect = rect;
		fillRect.Offset(0, -1);
		fillRect.Inflate(2, 2);
		graphics.FillRectangle(brush, fillRect);
	}
	
	/// <summary>
	/// The icon is drawn at 16x16 only when the cell is at least as wide as the image's own width.
	/// The text then starts after it and is cut to the width that remains.
	/// </summary>
	public static void DrawIconAndText(
		this Graphics graphics, 
		Rectangle rect, 
		Font font, 
		Brush brush, 
		Image image, 
		string s
		)
	{
		var imageShift = 1;

		if (image != null)
		{

			// Locking on the image keeps this draw from running at the same time as other code
			// that locks the same instance.
			lock(image)
			{
				if (rect.Width >= image.Width)
				{
					graphics.DrawImage(image, rect.Left + imageShift, rect.Top, 16, 16);

					// The 16-pixel icon plus a 1-pixel gap moves the text start from 1 to 18. In a
					// cell 100 wide, text measuring 120 is clipped to 82.
					imageShift += 17;
				}
			}
		}

		if (!string.IsNullOrEmpty(s))
		{
			var sizef = graphics.MeasureString(s, font);

			if (sizef.Width > rect.Width - imageShift)
			{
				sizef.Width = rect.Width - imageShift;
			}

			graphics.DrawString(s, font, brush, new RectangleF(rect.Left + imageShift, rect.Top, sizef.Width, sizef.Height));
		}
	}
	
	/// <summary>
	/// Returns an empty string for null input. The house part is added only when the street is
	/// present. With the flag set, the city part is appended even when there is no street, so the
	/// result then begins with its separator.
	/// </summary>
	public static string FormatAddress(this ResultFindAddress resultFindAddress, bool withHomeTownInResult)
	{
		if (resultFindAddress == null) return "";
	
		return (string.IsNullOrEmpty(resultFindAddress.Street) ? "" : (resultFindAddress.Street + (string.IsNullOrEmpty(resultFindAddress.House) ? "" : (", д." + resultFindAddress.House))))
		       + (!withHomeTownInResult  ? "" : ", г." + resultFindAddress.City + ".");
	}
	
	/// <summary>
	/// Date drops the time of day. A Wednesday at 15:30 gets index 2, so the result is the Monday
	/// two days earlier at midnight.
	/// </summary>
	public static DateTime GetWeekStart(this DateTime date)
	{
		return date.Date.AddDays(-date.GetMondayBasedDayIndex());
	}
	
	
	
	public static int GetMondayBasedDayIndex(this DateTime date)
	{
		switch (date.DayOfWeek)
		{
			case DayOfWeek.Monday: return 0;
			case DayOfWeek.Tuesday: return 1;
			case DayOfWeek.Wednesday: return 2;
			case DayOfWeek.Thursday: return 3;
			case DayOfWeek.Friday: return 4;
			case DayOfWeek.Saturday: return 5;
			case DayOfWeek.Sunday: return 6;
		}
	
		// A DateTime always gives one of the seven defined days, so this throw only ends the
		// method for the compiler.
		throw new InvalidDataException();
	}
	
	
	/// <summary>
	/// Returns null both for null input and for any exception, so a caller cannot tell the two
	/// apart.
	/// </summary>
	public static byte[] SerializeToBytes(this object obj, bool compress)
	{
		try
		{
			{
				if (obj == null) return null;
	
				var ms = new MemoryStream();
	
				var zipStream = compress ? (Stream)new GZipStream(ms, CompressionMode.Compress) : ms;
	
				serializer.Serialize(obj, zipStream);
	
				if (compress) zipStream.Flush();
	
				// Closing the gzip stream writes its last block and also closes ms. ToArray still
				// returns the bytes of a closed MemoryStream.
				zipStream.Close();
				return ms.ToArray();
			}
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Type names are written without assembly version, culture or public key token. This field
	/// must stay above serializer, because static initializers run in textual order.
	/// </summary>
	static readonly SharpSerializerBinarySettings settings = new SharpSerializerBinarySettings()
	{
		IncludeAssemblyVersionInTypeName = false,
		IncludeCultureInTypeName = false,
		IncludePublicKeyTokenInTypeName = false
	};

	static readonly SharpSerializer serializer = new SharpSerializer(settings);

	/// <summary>
	/// Returns default(T) for null data and for any failure, including a wrong decompress flag or a
	/// cast to the wrong T.
	/// </summary>
	public static T DeserializeFromBytes<T>(this byte[] data, bool decompress)
	{
		try
		{
			{
				if (data == null) return default(T);

				using (var ms = new MemoryStream(data))
				{
					if(!decompress)
					{
						return (T)serializer.Deserialize(ms);
					}
					else
					{
						// The decompressed bytes are copied into a second stream in 1024-byte
						// chunks. That stream must then be rewound to position 0, or Deserialize
						// would start reading at the end.
						var ms2 = new MemoryStream();

						using (var zipStream = new GZipStream(ms, CompressionMode.Decompress))
						{
							const int size = 1024;

							var buffer = new byte[size];

							int readed;

							while ((readed = zipStream.Read(buffer, 0, buffer.Length)) > 0)
							{
								ms2.Write(buffer, 0, readed);
							}
						}

						ms2.Position = 0;

						return (T)serializer.Deserialize(ms2);
					}
				}
			}
		}
		catch
		{
			return default(T);
		}
	}
	
	public static TreeParametersContainer BuildParameterTree(this IZennoDor client, Guid monitorModuleGuid)
	{
		#region Получим все параметры устройств 
		
		var dataHandlersDevPrmInfo = client.GetDeviceDataHandlersDevPrmInfo(monitorModuleGuid, //Шлем все подряд
		                                                                    DevPrmsType.IsDevPrmInfo | DevPrmsType.IsPrmGroupInfo, 
		                                                                   ImagesSize.Width24or25);

		if (dataHandlersDevPrmInfo == null)
		{
			dataHandlersDevPrmInfo = new Dictionary<ModuleInfo, DevPrmsGroupInfo[]>();
		}

		// An empty dictionary yields a default pair whose Value is null, which the ?? turns into
		// an empty array. Only the first module's entries are used.
		var valuesFirstOrDefault = dataHandlersDevPrmInfo.FirstOrDefault();

		var infos = valuesFirstOrDefault.Value ?? new DevPrmsGroupInfo[0];

		var dataHandlersStaticDevPrmInfo = client.GetDeviceDataHandlersDevPrmInfo(monitorModuleGuid,
		                                                                          DevPrmsType.IsStaticPrmInfo,
		                                                                          ImagesSize.Width24or25);

		if (dataHandlersStaticDevPrmInfo == null)
		{
			dataHandlersStaticDevPrmInfo = new Dictionary<ModuleInfo, DevPrmsGroupInfo[]>();
		}

		valuesFirstOrDefault = dataHandlersStaticDevPrmInfo.FirstOrDefault();

		var staticInfos = valuesFirstOrDefault.Value ?? new DevPrmsGroupInfo[0];

		#endregion

		var treeList = new List<ParmItem>();

		// Regular parameters are added before static ones. When both carry the same ID, the
		// regular item keeps its place in the tree list, while each returned dictionary has its
		// own copy.
		var devPrmInfos = FillTreeParameters(treeList, infos, false);
		var staticInfos2 = FillTreeParameters(treeList, staticInfos, true);

		return new TreeParametersContainer(devPrmInfos, staticInfos2, treeList);
	}

	/// <summary>
	/// Builds a flat list in which children point to their groups through ParentID. Groups are
	/// matched by caption only within one call, because grps is local. A second call therefore
	/// creates new group nodes with new GUID IDs even for the same captions.
	/// </summary>
	private static Dictionary<string, ParmItem> FillTreeParameters(
		List<ParmItem> treeParameters, 
		IEnumerable<DevPrmsGroupInfo> propDevPrmInfos, 
		bool isStatic)
	{
	    	 
		var parmItems = new Dictionary<string, ParmItem>();
		
		var grps = new Dictionary<string, string>();

		//Добавляем 
		foreach (var item in propDevPrmInfos.OrderBy(el => el.caption))
		{
			DevPrmsGroupInfo devPrmsGroupInfo = item;

			var parm = devPrmsGroupInfo as DevPrmInfo;

			
			// An entry that is not a DevPrmInfo is treated as a group. It becomes a top-level item
			// without ParentID, and its children are added under it sorted by caption.
			if(parm == null) //Это есть правда группа!
			{
				string id;

				if (!grps.TryGetValue(devPrmsGroupInfo.caption, out id))
				{
					id = Guid.NewGuid().ToString();

					grps.Add(devPrmsGroupInfo.caption, id);

					var item2 = new ParmItem(null, false) { ID = id, Name = devPrmsGroupInfo.caption };

					treeParameters.Add(item2);
				}

				if (devPrmsGroupInfo.devPrmInfoArray != null)
				{
					foreach (DevPrmInfo prmInfo in devPrmsGroupInfo.devPrmInfoArray.OrderBy(el => el.caption))
					{
						var parm2 = new ParmItem(prmInfo, isStatic)
										{
											ID = prmInfo.name, Name = prmInfo.caption, ParentID = id
										};

						//Если этот параметр пришел в нескольких обработчиках, то не будем обрабатывать дважды
						if(!treeParameters.Any(el => el.ID == parm2.ID)) treeParameters.Add(parm2);

						// Parameters are keyed by name. The first item seen with a given name
						// wins, both in the list and in the dictionary.
						if (!parmItems.ContainsKey(parm2.ID)) parmItems.Add(parm2.ID, parm2);
					};
				}
			}
			else
			{
				// A parameter given outside any group becomes a top-level item with no ParentID.
				var parm3 = new ParmItem(devPrmsGroupInfo as DevPrmInfo, isStatic)
								  {
									  ID = devPrmsGroupInfo.name,
									  Name = devPrmsGroupInfo.caption
								  };

				if (!treeParameters.Any(el => el.ID == parm3.ID))
				{
					treeParameters.Add(parm3);
				}

				if (!parmItems.ContainsKey(parm3.ID)) parmItems.Add(parm3.ID, parm3);
			}
		}
		
		return parmItems;
	}
	
	
	public static Dictionary<GroupOrElementInfo, ElementImage> GetElementImages(this IZennoDor client, ElementType elementType, Func<GroupOrElementInfo,bool> func = null)
	{
		// When the call gives null, three empty collections stand in. Index 2 is used as the small
		// set, index 0 as the large set, and index 1 is not read.
		var moduleImages = ((GarraTix.UI.IZennoDor)client).GetModuleImages(elementType);

		if (moduleImages == null)
		{
			moduleImages = new[] { new ImageCollection(), new ImageCollection(), new ImageCollection() };
		}

		var imagesContainers = moduleImages;
		
		var rect16Image = imagesContainers[2];
		
		var rect24Image = imagesContainers[0];
		
		var nodes = client.GetElementNodes(elementType, Guid.Empty, true);
		
		var imageAttributes = new ImageAttributes();
		
		var rect16 = new Rectangle(0, 0, rect16Image.ImageSize.Width, rect16Image.ImageSize.Height);
		
		var rect24 = new Rectangle(0, 0, rect24Image.ImageSize.Width, rect24Image.ImageSize.Height);
		
		// The image under the empty-string key is the fallback for nodes whose named image lookup
		// gives null, and for nodes with no image properties.
		Image image24 = rect24Image.Images[string.Empty];
		
		Image image16 = rect16Image.Images[string.Empty];
		
		var filteredNodes = func == null ? nodes : nodes.Where(func);
		
		// ToDictionary runs at once, so the shared imageAttributes is used one node at a time.
		// Each ApplyHueToImage call sets its colour matrix again before drawing.
		return filteredNodes.ToDictionary(n => n, n =>
		                                  	{
		                                  		var imageProps = client.GetImageProps(elementType, n.GUID);
		                                  		
		                                  		if (imageProps != null)
		                                  		{
		                                  			// Each ApplyHueToImage call is passed its own
		                                  			// size's rectangle as its source area.
		                                  			return new ElementImage(imageProps.image, imageProps.hue, 
		                                  			                        imageProps.ApplyHueToImage(imageAttributes, rect16Image.Images[imageProps.image], image16, rect16), 
		                                  			                        imageProps.ApplyHueToImage(imageAttributes, rect24Image.Images[imageProps.image], image24, rect24));
		                                  		}
		                                  		
		                                  		// Nodes without image properties get hue 0 and the
		                                  		// shared fallback images themselves, not tinted
		                                  		// copies.
		                                  		return new ElementImage("", 0, image16, image24);
		                                  	});
	}
	
	public static Image ApplyHueToImage(this MainImageProps iconData, 
	                             ImageAttributes imageAttributes, 
	                             Image image, 
	                             Image defaultImage, 
	                             Rectangle imageRect)
	{
		// A new bitmap the size of the chosen image receives only the imageRect area, drawn
		// through the hue matrix. The matrix comes from the stored int hue, turned into a Color by
		// FromArgb and then passed to getColorMatrix.
		Image image2 = image ?? defaultImage;
		
		Image image3 = image2;
		
		var bitmap = new Bitmap(image3.Width, image3.Height);
		
		var graphics = Graphics.FromImage(bitmap);
		
		try
		{
			imageAttributes.SetColorMatrix(System.Drawing.Color.FromArgb(iconData.hue).getColorMatrix());
			
			
			graphics.DrawImage(image3, imageRect, 
			                    imageRect.Left,
			                    imageRect.Top,                    
			                    imageRect.Width,
			                    imageRect.Height,
			                    
			                   
			                    GraphicsUnit.Pixel, imageAttributes);

			// The bitmap is returned to the caller, while the Graphics over it is disposed in
			// finally, whether or not drawing succeeds.
			return bitmap;
		}
		finally
		{
			graphics.Dispose();
		}
	}
}
