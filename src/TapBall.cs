using System;
using System.Collections;

[Serializable]
public class TapBall : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static MainSys main;
    [NonSerialized]
    public static UnityEngine.Transform pivot;
    [NonSerialized]
    public static UnityEngine.Transform mainCam;
    [NonSerialized]
    public static UnityEngine.Transform atPoint;
    [NonSerialized]
    public static bool CollisionSoundEnabled;
    public UnityEngine.AudioClip audioClip1;
    public UnityEngine.AudioClip audioClip2;
    [NonSerialized]
    public static UnityEngine.AudioSource audioSource;

    public void Start()
    {
        UnityEngine.GameObject x;
        // Needs a GameController object with MainSys and a main camera.
        x = UnityEngine.GameObject.Find("GameController");
        audioSource = (UnityEngine.AudioSource)(UnityEngine.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(UnityEngine.AudioSource));
        mainCam = (UnityEngine.Transform)(UnityEngine.Object)((UnityEngine.Component)UnityEngine.Camera.main).GetComponent(typeof(UnityEngine.Transform));
        main = x.GetComponent(typeof(MainSys)) as MainSys;
    }

    public void Update()
    {
        float x;
        UnityEngine.Vector3 y;
        // Below y = 0 the ball is lifted to 0.1 so it cannot sink through the floor; e.g. (0.2,
        // -0.3, 0) becomes (0.2, 0.1, 0).
        if (!(((UnityEngine.Component)this).transform.position.y >= (UnityEngine.Vector3.up.y * 0)))
        {
            x = 0.1f;
            y = ((UnityEngine.Component)this).transform.position;
            y.y = x;
            ((UnityEngine.Component)this).transform.position = y;
        }
    }

    public void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (!CollisionSoundEnabled)
        {
            return;
        }
        // A random pitch from 0.8 to 1.2 keeps repeated hits from sounding identical.
        TapBall.audioSource.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
        TapBall.audioSource.clip = this.audioClip1;
        TapBall.audioSource.Play();
    }

    public void OnMouseDown()
    {
        print((System.Object)"クリック");
        UnityEngine.GameObject go;
        UnityEngine.AudioSource source;
        MainSys.ballTapFlg = true;
        MainSys.pivot.parent = ((UnityEngine.Component)this).gameObject.transform;
        MainSys.pivot.localPosition = new UnityEngine.Vector3((float)0, (float)0, (float)0);
        MainSys.pivot.localRotation = UnityEngine.Quaternion.identity;
        MainSys.pivot.localScale = new UnityEngine.Vector3((float)0, (float)0, (float)0);
        TapBall.CollisionSoundEnabled = false;
        // A separate temporary source keeps the grab sound off the shared collision source;
        // audioClip2 must be assigned, as its length times the cleanup.
        go = new UnityEngine.GameObject("One shot audio");
        source = (UnityEngine.AudioSource)go.AddComponent(typeof(UnityEngine.AudioSource));
        source.clip = this.audioClip2;
        source.Play();
        UnityEngine.Object.Destroy((UnityEngine.Object)go, this.audioClip2.length);
    }

    /// <summary>
    /// Returning IEnumerator makes Unity run this as a coroutine: collision sound returns at once,
    /// while the handover waits one second with ballTapFlg still true.
    /// </summary>
    public IEnumerator OnMouseUp()
    {
        print((System.Object)"はなされた");
        TapBall.CollisionSoundEnabled = true;
        yield return new UnityEngine.WaitForSeconds((float)1);
        UnityEngine.Transform getObjT;
        MainSys.ballTapFlg = false;
        // A Unity object tests false when null or destroyed; otherwise the old held object regains
        // gravity and collider and is detached.
        if ((bool)MainSys.getObj)
        {
            MainSys.getObj.GetComponent<UnityEngine.Rigidbody>().useGravity = true;
            MainSys.getObj.GetComponent<UnityEngine.Rigidbody>().WakeUp();
            MainSys.getObj.GetComponent<UnityEngine.Collider>().enabled = true;
            getObjT = (UnityEngine.Transform)(UnityEngine.Object)MainSys.getObj.GetComponent(typeof(UnityEngine.Transform));
            getObjT.parent = (UnityEngine.Transform)null;
        }
        MainSys.atPoint.parent = ((UnityEngine.Component)this).gameObject.transform;
        MainSys.atPoint.localPosition = new UnityEngine.Vector3((float)0, (float)0, (float)0);
        MainSys.atPoint.localRotation = UnityEngine.Quaternion.identity;
        MainSys.atPoint.localScale = new UnityEngine.Vector3((float)0, (float)0, (float)0);
        MainSys.getObj = ((UnityEngine.Component)this).gameObject;
        TapBall.main.ballLetsGo = 1;
    }

    public void OnMouseDrag()
    {
        UnityEngine.Vector3 screenWorldPoint;
        screenWorldPoint = new UnityEngine.Vector3();
        // The pointer is projected 2 units in front of the camera, then clamped to x and z in
        // -0.6..0.6 and y in 0.05..1.4; e.g. (0.9, 1.7, -0.2) becomes (0.6, 1.4, -0.2).
        screenWorldPoint = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, (float)2));
        if (!((float)screenWorldPoint.y <= (float)((float)UnityEngine.Vector3.up.y * 1.4f)))
        {
            screenWorldPoint.y = (float)UnityEngine.Vector3.up.y * 1.4f;
        }
        if (!((float)screenWorldPoint.y >= (float)((float)UnityEngine.Vector3.up.y * 0.05f)))
        {
            screenWorldPoint.y = (float)UnityEngine.Vector3.up.y * 0.05f;
        }
        if (!((float)screenWorldPoint.x <= (float)((float)UnityEngine.Vector3.right.x * 0.6f)))
        {
            screenWorldPoint.x = (float)UnityEngine.Vector3.right.x * 0.6f;
        }
        if (!((float)screenWorldPoint.x >= (float)((float)UnityEngine.Vector3.right.x * -0.6f)))
        {
            screenWorldPoint.x = (float)UnityEngine.Vector3.right.x * -0.6f;
        }
        if (!((float)screenWorldPoint.z <= (float)((float)UnityEngine.Vector3.forward.z * 0.6f)))
        {
            screenWorldPoint.z = (float)UnityEngine.Vector3.forward.z * 0.6f;
        }
        if (!((float)screenWorldPoint.z >= (float)((float)UnityEngine.Vector3.forward.z * -0.6f)))
        {
            screenWorldPoint.z = (float)UnityEngine.Vector3.forward.z * -0.6f;
        }
        ((UnityEngine.Component)this).transform.position = screenWorldPoint;
    }
}
