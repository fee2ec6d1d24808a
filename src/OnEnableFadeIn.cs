/*
 * Each time the object is enabled, grows its fader from nothing to full size while fading it in
 * from transparent white over about 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnEnableFadeIn : MonoBehaviour {

    public RawImage fader;
    private Color clr;

    // Use this for initialization
    void OnEnable()
    {
        fader.color = new Color(1f, 1f, 1f, 0f);
        clr = fader.color;
        fader.transform.localScale = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update () {
	    if(clr.a < 1)
        {
            clr.a += Time.deltaTime * 2f;
            fader.transform.localScale = new Vector3(clr.a, clr.a, clr.a);
            fader.color = clr;
        }
	}
}
