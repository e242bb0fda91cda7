using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's pictures by IMAGE_TYPE. The art is not part of the scripts, so each picture is a
/// blank placeholder texture named after its IMAGE_TYPE, made on first use and kept until
/// ReleaseAllImages.
/// </summary>
public class Images
{
	private static Dictionary<IMAGE_TYPE, Texture2D> loadedImages = new Dictionary<IMAGE_TYPE, Texture2D>();

	public static Texture2D GetImage(IMAGE_TYPE imageType)
	{
		Texture2D image;
		if (!loadedImages.TryGetValue(imageType, out image) || image == null)
		{
			image = new Texture2D(2, 2);
			image.name = imageType.ToString();
			loadedImages[imageType] = image;
		}
		return image;
	}

	/// <summary>
	/// Drops every loaded picture (on a memory warning); each is made again when next drawn.
	/// </summary>
	public static void ReleaseAllImages()
	{
		foreach (Texture2D image in loadedImages.Values)
		{
			UnityEngine.Object.Destroy(image);
		}
		loadedImages.Clear();
	}
}
