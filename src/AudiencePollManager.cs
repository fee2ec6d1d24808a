using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The audience poll pane. OnOptionA to OnOptionD show a poll in which the named option gets the
/// largest share; the four whole percentages add up to 100.
/// </summary>
public class AudiencePollManager : MonoBehaviour {

    public Text pollA;
    public Text pollB;
    public Text pollC;
    public Text pollD;
    public static AudiencePollManager instance;

    void Awake()
    {
        instance = this;
    }

    public void OnOptionA()
    {
        ShowPoll(pollA);
    }

    public void OnOptionB()
    {
        ShowPoll(pollB);
    }

    public void OnOptionC()
    {
        ShowPoll(pollC);
    }

    public void OnOptionD()
    {
        ShowPoll(pollD);
    }

    /// <summary>
    /// The named option takes 51 to 80, so each of the others, sharing the rest, stays below it.
    /// </summary>
    void ShowPoll(Text rightPoll)
    {
        int rest = 100 - Random.Range(51, 81);
        rightPoll.text = (100 - rest) + "%";
        List<Text> others = new List<Text> { pollA, pollB, pollC, pollD };
        others.Remove(rightPoll);
        for (int i = 0; i < others.Count; i++)
        {
            // The last of the others takes what is left, so the four add up to 100.
            int share = i == others.Count - 1 ? rest : Random.Range(0, rest + 1);
            others[i].text = share + "%";
            rest -= share;
        }
    }
}
