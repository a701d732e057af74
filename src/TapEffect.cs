/*
 * Each frame, spawns a puniCon instance at every new tap or left click, ScreenDepth units in front
 * of the camera on this object. It also stores the press position in static fields shared by every
 * instance.
 */
using System;

[Serializable]
public class TapEffect : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static float StartTouchX;
    [NonSerialized]
    public static float StartTouchY;
    public UnityEngine.GameObject puniCon;
    public float ScreenDepth = 1;

    public void CheckTouch()
    {
        // While any touch is active, only the first touch's Began phase counts and the mouse
        // button is ignored. Both branches read the position from Input.mousePosition.
        if (UnityEngine.Input.touchCount != 0)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                TapEffect.StartTouchX = UnityEngine.Input.mousePosition.x;
                TapEffect.StartTouchY = UnityEngine.Input.mousePosition.y;
                Instantiate(this.puniCon, GetComponent<UnityEngine.Camera>().ScreenToWorldPoint(new UnityEngine.Vector3(TapEffect.StartTouchX, TapEffect.StartTouchY, this.ScreenDepth)), UnityEngine.Quaternion.identity);
            }
        }
        else if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            TapEffect.StartTouchX = UnityEngine.Input.mousePosition.x;
            TapEffect.StartTouchY = UnityEngine.Input.mousePosition.y;
            Instantiate(this.puniCon, GetComponent<UnityEngine.Camera>().ScreenToWorldPoint(new UnityEngine.Vector3(TapEffect.StartTouchX, TapEffect.StartTouchY, this.ScreenDepth)), UnityEngine.Quaternion.identity);
        }
    }

    public void Update()
    {
        this.CheckTouch();
    }
}
