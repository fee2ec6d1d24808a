/*
 * Plays the phone-a-friend sequence. MainSceneManager calls OnCall through the static instance
 * with the right answer. A coroutine then fills the call slider, announces the connection,
 * switches animations, types the answer and shows the OK button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PhonePanel : MonoBehaviour {

    public Slider callingSlider;
    public Text val;
    private string answerVal;
    public static PhonePanel instance;
    public Animation phoneAnim;
    public Animation friendAnim;
    public GameObject okBtn;
	// Use this for initialization

    void Awake()
    {
        // Stores this object as the shared instance through which OnCall is reached.
        instance = this;
    }

	void Start () {
        okBtn.SetActive(false);
        GetComponent<AudioSource>().Play();
        callingSlider.value = 0;
	}

    public void OnCall(string answer)
    {
        answerVal = answer;
        phoneAnim.enabled = true;
        friendAnim.enabled = false;
        StartCoroutine(Calling());
    }

    /// <summary>
    /// Waits 1 s, then fills the slider over about 4 s, since the counter rises by a quarter of the
    /// frame time. It waits 2 s more, then types the answer at 0.05 s per character.
    /// </summary>
    IEnumerator Calling()
    {
        yield return new WaitForSeconds(1.0f);

        float counter = 0;
        while(counter < 1)
        {
            counter += Time.deltaTime * 0.25f;
            callingSlider.value = counter;
            yield return 0;
        }
        val.text = "Connected! Asking...";
        yield return new WaitForSeconds(2.0f);
        phoneAnim.enabled = false;
        friendAnim.enabled = true;

        string story = "Answer is : " + answerVal;
        val.text = string.Empty;
        for (int j = 0; j < story.Length; j++)
        {
            val.text = val.text + story[j];
            yield return new WaitForSeconds(0.05f);
        }
        okBtn.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
