using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// On the GameControl object: builds the points (audio, image, video, model) of a panorama button
/// from its data and plays or stops a point when it is tapped.
/// </summary>
public class PointControl : MonoBehaviour
{
    public string bookID = string.Empty;

    /// <summary>
    /// The point prefabs: image (children "Show" with a TweenScale and "Biao"), audio (AudioSource,
    /// child "Biao"), video (IPoint, MoviePlayer, MoviePlayControl) and model (child 0 with the
    /// point's picture and its AudioSource).
    /// </summary>
    public GameObject imagePointPrefab;
    public GameObject audioPointPrefab;
    public GameObject videoPointPrefab;
    public GameObject modelPointPrefab;

    private readonly List<IPoint> points = new List<IPoint>();

    void OnEnable()
    {
        FingerGestures.OnFingerTap += OnFingerTap;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerTap -= OnFingerTap;
    }

    /// <summary>
    /// Replaces the shown points with those of the button <paramref name="url"/> of book bookID.
    /// </summary>
    public void ReadButtonURL(string url)
    {
        resetPara();
        InfoData info = ReadInfoData(bookID, url);
        if (info != null)
        {
            StartCoroutine(LoadPoints(info));
        }
    }

    /// <summary>
    /// Stops the loading and destroys every point, with the model a playing model point shows.
    /// </summary>
    public void resetPara()
    {
        StopAllCoroutines();
        foreach (IPoint point in points)
        {
            if (point is ModelPoint && point.isScriptBool)
            {
                ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
            }
            Destroy(point.gameObject);
        }
        points.Clear();
    }

    /// <summary>
    /// A panorama button's data: "&lt;button&gt;.json" in the book folder; null when it is missing.
    /// </summary>
    public static InfoData ReadInfoData(string book, string button)
    {
        string path = VXMLParse.BookFolder(book) + button + ".json";
        if (!File.Exists(path))
        {
            Debug.LogError("PointControl: no button data " + path);
            return null;
        }
        return JsonUtility.FromJson<InfoData>(File.ReadAllText(path));
    }

    /// <summary>
    /// Puts the image <paramref name="file"/> of the book folder on the renderer (none when the
    /// name is empty).
    /// </summary>
    public static IEnumerator LoadTexture(string book, string file, Renderer target)
    {
        if (!string.IsNullOrEmpty(file))
        {
            WWW data = new WWW(VXMLParse.BookFolder(book) + file);
            yield return data;
            target.material.mainTexture = data.texture;
        }
    }

    /// <summary>
    /// The list, or an empty one for a list the button's JSON leaves out.
    /// </summary>
    public static List<T> Each<T>(List<T> list)
    {
        return list ?? new List<T>();
    }

    IEnumerator LoadPoints(InfoData info)
    {
        string path = VXMLParse.BookFolder(bookID);
        foreach (ImageData image in Each(info.images))
        {
            WWW data = new WWW(path + image.imageName);
            yield return data;
            NewPoint<ImagePoint>(imagePointPrefab, image.imagePos, image.pointName).SetImage(data.texture);
        }
        foreach (AudioData audio in Each(info.audios))
        {
            WWW data = new WWW(path + audio.audioName);
            yield return data;
            NewPoint<AudioPoint>(audioPointPrefab, audio.audioPos, audio.pointName).SetAudioClip(data.audioClip);
        }
        foreach (VideoData video in Each(info.videos))
        {
            IPoint point = NewPoint<IPoint>(videoPointPrefab, video.videoPos, video.pointName);
            point.SetCollider();
            point.GetComponent<MoviePlayControl>().SetMoviesPath(path + video.videoName);
        }
        foreach (ThreeDModelData model in Each(info.modelDatas))
        {
            ModelPoint point = NewPoint<ModelPoint>(modelPointPrefab, model.modelPos, model.pointName);
            point.Set_Model(path + model.modelName);
            point.modelId = model.pointName;
            point.loading_caption = model.loading_caption;
            point.loading_animation = model.loading_animation;
            point.loading_sound = model.loading_sound;
            if (!string.IsNullOrEmpty(model.done_image))
            {
                point.Set_DoneImgPath(path + model.done_image);
            }
            bool done = GameGlobal.m_panoramaControl.IsUnlocked(model.pointName);
            yield return StartCoroutine(LoadTexture(bookID, done ? model.done_image : model.undone_image, point.transform.GetChild(0).GetComponent<Renderer>()));
            if (!string.IsNullOrEmpty(model.loading_sound))
            {
                WWW data = new WWW(path + model.loading_sound);
                yield return data;
                point.SetAudioClip(data.audioClip);
            }
        }
    }

    /// <summary>
    /// A point from the prefab at <paramref name="position"/> from the panorama's centre (0, 25, 0),
    /// where the camera is put, under the panorama sphere when there is one, facing the camera.
    /// </summary>
    T NewPoint<T>(GameObject prefab, Vector3 position, string pointName) where T : IPoint
    {
        Transform centre = Camera.main.transform;
        centre.position = new Vector3(0, 25, 0);
        GameObject go = Instantiate(prefab, GameGlobal.m_panoramaControl.SphereTransform());
        go.name = pointName;
        go.transform.position = centre.position + position;
        go.transform.LookAt(centre.position);
        T point = go.GetComponent<T>();
        points.Add(point);
        return point;
    }

    /// <summary>
    /// A tapped point plays; tapped again it stops (a model point quits its model).
    /// </summary>
    void OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        GameObject picked = GameGlobal.m_modelclickcontrolforproduct.PickObject(fingerPos);
        IPoint point = picked == null ? null : picked.GetComponentInParent<IPoint>();
        if (point == null || !points.Contains(point))
        {
            return;
        }
        bool play = !point.isScriptBool;
        MoviePlayControl movie = point.GetComponent<MoviePlayControl>();
        ModelPoint model = point as ModelPoint;
        if (play)
        {
            if (model != null)
            {
                GameInteraction.MsgShowPanoSecurityTypeBookLoadingView(model.loading_caption + "," + model.loading_animation);
            }
            point.Play();
            if (movie != null)
            {
                movie.startPlayMoive();
            }
        }
        else if (model != null)
        {
            model.quitModel();
        }
        else
        {
            point.Stop();
            if (movie != null)
            {
                movie.stop();
            }
        }
        point.isScriptBool = play;
    }
}
