/*
 * Caches textures loaded from Resources by path so each key loads at most once; a failed load
 * caches null.
 */
using UnityEngine;
using System.Collections.Generic;

public class MAssets
{
	private static Dictionary<string, Texture2D> textures;

	public static Texture2D getTexture (string key) {
		if (textures == null) textures = new Dictionary<string, Texture2D>();
		if (!textures.ContainsKey(key)) {
			textures.Add(key, Resources.Load(key) as Texture2D);
		}
		return textures[key];
	}
}
