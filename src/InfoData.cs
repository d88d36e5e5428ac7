/*
 * Serializable records that describe one button's content. InfoData groups lists of audio, image,
 * video, model, scene, website and game-output entries. Each entry holds a name or path and a
 * Vector3 position, and most entries also hold a point name. The types only carry public fields,
 * which Unity's serializer reads and writes because of the Serializable attribute.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InfoData
{
	public string button_ID;
	public string unity3dPath;
	public string backAudio;
	public string imageName;
	public List<AudioData> audios;
	public List<ImageData> images;
	public List<VideoData> videos;
	public List<ThreeDModelData> modelDatas;
	public List<SceneData> scenes;
	public List<WebsiteData> websites;
	public List<GameOutData> gameOutDatas;
}

[System.Serializable]
public class AudioData
{
	public string audioName;
	public Vector3 audioPos;
	public string pointName;
}

[System.Serializable]
public class ImageData
{
	public string imageName;
	public Vector3 imagePos;
	public string pointName;
}

[System.Serializable]
public class VideoData
{
	public string videoName;
	public Vector3 videoPos;
	public string pointName;
}

[System.Serializable]
public class ThreeDModelData
{
	public string modelName;
	public Vector3 modelPos;
	public string pointName;
	public string undone_image;
	public string done_image;
	public Vector3 sceneScale;
	public string loading_caption;
	public string loading_animation;
	public string loading_sound;
	public string imageScale;
}

[System.Serializable]
public class SceneData
{
	public string sceneButton;
	public Vector3 scenePos;
	public string pointName;
	public string undone_image;
	public string done_image;
	public Vector3 sceneScale;
	public string loading_caption;
	public string loading_animation;
	public string loading_sound;
	/// <summary>
	/// Scene entries keep Texture references directly. The other image fields here are strings.
	/// </summary>
	public Texture[] textureList;
	public string imageScale;
}

[System.Serializable]
public class WebsiteData
{
	public string websiteName;
	public Vector3 websitePos;
	public string pointName;
}

/// <summary>
/// 游戏输出
/// </summary>
[System.Serializable]
public class GameOutData
{
	/// <summary>
	/// GameOutData has no pointName, unlike the other entry types, and its scale uses its own field
	/// name.
	/// </summary>
	public string gameOutDataName;
	public Vector3 gameOutDataPos;
	public string undone_image;//未完成时的图片
	public string done_image;//已完成时的图片
	public string loading_sound;
	public Vector3 gameOutDataScale;
	
}
