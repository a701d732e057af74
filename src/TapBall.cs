/*
 * Lets the player grab a ball, drag it inside a fixed box, and release it, with a tap sound on
 * grab and a randomly pitched sound on collisions while no ball is held. The static fields are
 * shared by every ball. CollisionSoundEnabled is cleared on press and set again on release, and
 * audioSource comes from whichever ball ran Start last. On release, the ball passes state through
 * MainSys statics: the previously recorded object gets its physics back, and this ball becomes
 * MainSys.getObj.
 */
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
        UnityEngine.GameObject gameController;
        // This throws unless the scene has a main camera and a GameObject named GameController
        // that carries MainSys.
        gameController = UnityEngine.GameObject.Find("GameController");
        audioSource = GetComponent<UnityEngine.AudioSource>();
        mainCam = UnityEngine.Camera.main.transform;
        main = gameController.GetComponent<MainSys>();
    }

    public void Update()
    {
        UnityEngine.Vector3 position;
        // Lifts a ball below y = 0 back to y = 0.1 and keeps x and z, so (0.2, -0.3, 0.1) becomes
        // (0.2, 0.1, 0.1).
        if (transform.position.y < 0)
        {
            position = transform.position;
            position.y = 0.1f;
            transform.position = position;
        }
    }

    public void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (!CollisionSoundEnabled)
        {
            return;
        }
        // Each hit picks a new pitch between 0.8 and 1.2 and restarts the shared source.
        TapBall.audioSource.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
        TapBall.audioSource.clip = this.audioClip1;
        TapBall.audioSource.Play();
    }

    public void OnMouseDown()
    {
        print("クリック");
        UnityEngine.GameObject go;
        UnityEngine.AudioSource source;
        MainSys.ballTapFlg = true;
        // MainSys.pivot is parented to the held ball at its centre, with zero scale.
        MainSys.pivot.parent = transform;
        MainSys.pivot.localPosition = new UnityEngine.Vector3(0, 0, 0);
        MainSys.pivot.localRotation = UnityEngine.Quaternion.identity;
        MainSys.pivot.localScale = new UnityEngine.Vector3(0, 0, 0);
        TapBall.CollisionSoundEnabled = false;
        // The tap clip plays on a temporary object that is destroyed after the clip's length, so
        // the shared source stays free.
        go = new UnityEngine.GameObject("One shot audio");
        source = go.AddComponent<UnityEngine.AudioSource>();
        source.clip = this.audioClip2;
        source.Play();
        Destroy(go, this.audioClip2.length);
    }

    public IEnumerator OnMouseUp()
    {
        print("はなされた");
        TapBall.CollisionSoundEnabled = true;
        // Unity runs this method as a coroutine, so everything below happens one second after
        // release.
        yield return new UnityEngine.WaitForSeconds(1);
        MainSys.ballTapFlg = false;
        if (MainSys.getObj)
        {
            MainSys.getObj.GetComponent<UnityEngine.Rigidbody>().useGravity = true;
            MainSys.getObj.GetComponent<UnityEngine.Rigidbody>().WakeUp();
            MainSys.getObj.GetComponent<UnityEngine.Collider>().enabled = true;
            MainSys.getObj.transform.parent = null;
        }
        // atPoint now sits on this ball, and getObj points here, so the next release restores this
        // ball's physics.
        MainSys.atPoint.parent = transform;
        MainSys.atPoint.localPosition = new UnityEngine.Vector3(0, 0, 0);
        MainSys.atPoint.localRotation = UnityEngine.Quaternion.identity;
        MainSys.atPoint.localScale = new UnityEngine.Vector3(0, 0, 0);
        MainSys.getObj = gameObject;
        TapBall.main.ballLetsGo = 1;
    }

    public void OnMouseDrag()
    {
        UnityEngine.Vector3 screenWorldPoint;
        // Projects the pointer 2 units in front of the camera, then clamps x and z to [-0.6, 0.6]
        // and y to [0.05, 1.4]. For example, (0.9, -0.2, 0.3) becomes (0.6, 0.05, 0.3).
        screenWorldPoint = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, 2));
        if (screenWorldPoint.y > 1.4f)
        {
            screenWorldPoint.y = 1.4f;
        }
        if (screenWorldPoint.y < 0.05f)
        {
            screenWorldPoint.y = 0.05f;
        }
        if (screenWorldPoint.x > 0.6f)
        {
            screenWorldPoint.x = 0.6f;
        }
        if (screenWorldPoint.x < -0.6f)
        {
            screenWorldPoint.x = -0.6f;
        }
        if (screenWorldPoint.z > 0.6f)
        {
            screenWorldPoint.z = 0.6f;
        }
        if (screenWorldPoint.z < -0.6f)
        {
            screenWorldPoint.z = -0.6f;
        }
        transform.position = screenWorldPoint;
    }
}
