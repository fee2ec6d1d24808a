/*
 * Runs one quiz game on a rising prize ladder. For each step it picks a question row from one of
 * two question banks, chosen by the UI language toggle, and types the question and then its four
 * options out one character at a time. The dataloaded flag is the shared gate: the typing chain
 * opens it, and answering, reset, 50:50, audience and phone all need it. Answers and exit go
 * through one confirmation box, and msgCode decides what ExecuteAction does on Yes. Question
 * rotation, best winnings, winner name and lifeline states persist in PlayerPrefs, and a finished
 * game reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainSceneManager : MonoBehaviour {

    public RawImage fader;
    public Image faderlogo;
    public Transform lifelinesPanel;
    public GameObject surityPanelMsgBox;
    public GameObject audiencePane;
    public GameObject phonePane;
    public GameObject answerPane;
    public GameObject a;
    public GameObject b;
    public GameObject c;
    public GameObject d;
    public Button phBtn;
    public Button adBtn;
    public Button fiftyBtn;
    public Button resetBtn;
    public Button nextBtnSurityPan;
    public Button homeBtnSurityPan;
    public Text surityMsgTxt;
    public Text question;
    public Text optA;
    public Text optB;
    public Text optC;
    public Text optD;
    public Text description;
    public Text currentMoneyVal;
    public Text winMoneyVal;
    /// <summary>
    /// Ladder rung labels, one per step, indexed by queNo. Each rung's GameObject name holds its
    /// prize as plain digits. ExecuteAction shows and parses that name with int.Parse, and
    /// OnNextQuestion compares it with the top prize.
    /// </summary>
    public Text[] moneyValues;
    public Animation moneyAnim;
    /// <summary>
    /// Right-answer text from column 5 of the current row. Answer checks, 50:50 and the audience
    /// poll all find the right option by exact string equality with the option texts.
    /// </summary>
    public string trueAns;
    /// <summary>
    /// Sets what Yes in the confirmation box does: 1 exits, 2 checks the selected answer, and any
    /// other value makes ExecuteAction do nothing.
    /// </summary>
    public int msgCode;
    /// <summary>
    /// Ladder step, counting from 0. It selects the rung in moneyValues and, in SetQuestionNumber,
    /// the block of question rows.
    /// </summary>
    public int queNo;
    /// <summary>
    /// Row index into the banks' questionArray, set by SetQuestionNumber.
    /// </summary>
    public int queNoArray;
    public Color deActivateClr;
    public Color truAnswerColr;
    public Color wrongAnswerColr;

    /// <summary>
    /// Fader color whose alpha Update lowers each frame. LoadQuestion resets it to opaque white, so
    /// every new question starts with a fade.
    /// </summary>
    private Color clr;
    private bool helpOn;
    private bool helpOff;
    /// <summary>
    /// Input gate for the current question. It is false while text is still typing or an answer
    /// awaits confirmation, and PlayOptDText sets it true once option D is complete.
    /// </summary>
    private bool dataloaded; 
    public Transform moneyPaneTransform;
    public GameObject nameBox;
    public InputField nameInput;
    /// <summary>
    /// Prize kept after a wrong answer, set in ExecuteAction and compared with the stored best in
    /// OnGameLose.
    /// </summary>
    private int safeLevelMoney;
    /// <summary>
    /// Option text chosen in OnOption and awaiting Yes or No; it is null when nothing is pending.
    /// </summary>
    private string selectedOpt;

    void OnEnable()
    {
    }

    // Use this for initialization
    void Start () {
        dataloaded = false;
        helpOn = false;
        helpOff = false;
        LoadQuestion();
        queNo = 0;
        // Seeds the stored best winnings so that OnGameLose has a number to parse on a first run.
        if (!PlayerPrefs.HasKey("MoneyText"))
        {
            PlayerPrefs.SetString("MoneyText", "0");
        }
    }

    /// <summary>
    /// Sets up the question for the current queNo. It starts the fade-in, shows all four options
    /// again (undoing any 50:50), picks the row, highlights the rung and starts the typing chain.
    /// It leaves dataloaded as it is, so callers that need input locked clear it first.
    /// </summary>
    void LoadQuestion()
    {
        fader.color = Color.white;
        faderlogo.color = Color.white;
        UIManager.instance.OnNewQuestion() ;
        // The fader starts at triple size, and Update shrinks it back while fading it out at one
        // alpha unit per second, so it settles in about one second.
        fader.transform.localScale = new Vector3(3f,3f,3f);
        clr = fader.color;
        question.text = optD.text = optC.text = optB.text = optA.text = "";
        a.SetActive(true);
        b.SetActive(true);
        c.SetActive(true);
        d.SetActive(true);

        // Must run before the bank reads below, because they use the queNoArray it sets.
        SetQuestionNumber();

        currentMoneyVal.text = moneyValues[queNo].text;

        string story;

        // Both banks share one row layout: column 0 is the question, 1 to 4 are options A to D, 5
        // is the right answer and 6 is the explanation. The toggle is read again at each later
        // read.
        if (UIManager.instance.languageToggle.isOn)
        {
            trueAns = QuestionAndAnswers.instance.questionArray[queNoArray, 5];
            story = QuestionAndAnswers.instance.questionArray[queNoArray, 0];
        }
        else
        {
            trueAns = QuestionAndAnswers2.instance.questionArray[queNoArray, 5];
            story = QuestionAndAnswers2.instance.questionArray[queNoArray, 0];
        }

        question.text = string.Empty;

        SetQMoneyVal(); 

        // Starts the chain question, A, B, C, D, in which each coroutine starts the next one when
        // its text is done.
        StartCoroutine(PlayQuestionText(question, story));
        moneyAnim.Play();
        // This exact check can match because OnHelpOn's last step lerps with t of at least 1 and
        // lands exactly on one.
        if(lifelinesPanel.localScale.x == 1)
        {
            StartCoroutine(OnHelpOff());
        }
    }

    /// <summary>
    /// Enlarges only the current rung to 1.5 times its size and returns every other rung to normal
    /// size.
    /// </summary>
    void SetQMoneyVal()
    {
       for(int i = 0; i < moneyValues.Length; i ++)
        {
            if(i == queNo)
            {
                moneyValues[i].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            }
            else
            {
                moneyValues[i].transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Types the question at 0.05 s per character, then fetches option A and hands over. For
    /// example, a 40-character question takes about 2 s.
    /// </summary>
    IEnumerator PlayQuestionText(Text textObj, string story)
    {
        for (int i = 0; i < story.Length; i++)
        {
            textObj.text = textObj.text + story[i];
            yield return new WaitForSeconds(0.05f);
        }

        string nextOption;
        if (UIManager.instance.languageToggle.isOn)
        {
            nextOption = QuestionAndAnswers.instance.questionArray[queNoArray, 1];
        }
        else
        {
            nextOption = QuestionAndAnswers2.instance.questionArray[queNoArray, 1];
        }
           
        optA.text = string.Empty;
        StartCoroutine(PlayOptAText(optA, nextOption));
    }

    /// <summary>
    /// Waits 0.5 s, types option A, then starts option B. The B, C and D coroutines repeat this
    /// pattern with the next column.
    /// </summary>
    IEnumerator PlayOptAText(Text textObj, string story)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < story.Length; i++)
        {
            textObj.text = textObj.text + story[i];
            yield return new WaitForSeconds(0.05f);
        }

        string nextOption;

        if (UIManager.instance.languageToggle.isOn)
        {
            nextOption = QuestionAndAnswers.instance.questionArray[queNoArray, 2];
        }
        else
        {
            nextOption = QuestionAndAnswers2.instance.questionArray[queNoArray, 2];
        }

        optB.text = string.Empty;
        StartCoroutine(PlayOptBText(optB, nextOption));
    }

    IEnumerator PlayOptBText(Text textObj, string story)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < story.Length; i++)
        {
            textObj.text = textObj.text + story[i];
            yield return new WaitForSeconds(0.05f);
        }

        string nextOption;
        if (UIManager.instance.languageToggle.isOn)
        {
            nextOption = QuestionAndAnswers.instance.questionArray[queNoArray, 3];
        }
        else
        {
            nextOption = QuestionAndAnswers2.instance.questionArray[queNoArray, 3];
        }

        optC.text = string.Empty;
        StartCoroutine(PlayOptCText(optC, nextOption));
    }

    IEnumerator PlayOptCText(Text textObj, string story)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < story.Length; i++)
        {
            textObj.text = textObj.text + story[i];
            yield return new WaitForSeconds(0.05f);
        }

        string nextOption;
        if (UIManager.instance.languageToggle.isOn)
        {
            nextOption = QuestionAndAnswers.instance.questionArray[queNoArray, 4];
        }
        else
        {
            nextOption = QuestionAndAnswers2.instance.questionArray[queNoArray, 4];
        }

        optD.text = string.Empty;
        StartCoroutine(PlayOptDText(optD, nextOption));
    }

    IEnumerator PlayOptDText(Text textObj, string story)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < story.Length; i++)
        {
            textObj.text = textObj.text + story[i];
            yield return new WaitForSeconds(0.05f);
        }
        dataloaded = true;
    }
   

/// <summary>
/// Chooses the bank row for the current ladder step. Step n uses PlayerPrefs key q(n+1) and rows
/// n*100+1 to n*100+24. The first time, Random.Range with its exclusive upper bound picks one of
/// those 24 rows. Each later call moves one row on and wraps from n*100+25 back to n*100+1, so a
/// step's questions cycle across games and resets. For example, on step 2 a stored 224 becomes 225,
/// which is reset to 201. A queNo outside 0 to 13 leaves queNoArray unchanged.
/// </summary>
void SetQuestionNumber()                      
    {
        if (queNo == 0)
        {
            if (!PlayerPrefs.HasKey("q1"))
            {
                PlayerPrefs.SetInt("q1", Random.Range(1, 25));
            }
            else
            {
                PlayerPrefs.SetInt("q1", PlayerPrefs.GetInt("q1") + 1);
                if (PlayerPrefs.GetInt("q1") == 25)
                {
                    PlayerPrefs.SetInt("q1", 1);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q1");
        }
        if (queNo == 1)
        {
            if (!PlayerPrefs.HasKey("q2"))
            {
                PlayerPrefs.SetInt("q2", Random.Range(101, 125));
            }
            else
            {
                PlayerPrefs.SetInt("q2", PlayerPrefs.GetInt("q2") + 1);
                if (PlayerPrefs.GetInt("q2") == 125)
                {
                    PlayerPrefs.SetInt("q2", 101);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q2");
        }
        if (queNo == 2)
        {
            if (!PlayerPrefs.HasKey("q3"))
            {
                PlayerPrefs.SetInt("q3", Random.Range(201, 225));
            }
            else
            {
                PlayerPrefs.SetInt("q3", PlayerPrefs.GetInt("q3") + 1);
                if (PlayerPrefs.GetInt("q3") == 225)
                {
                    PlayerPrefs.SetInt("q3", 201);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q3");
        }
        if (queNo == 3)
        {
            if (!PlayerPrefs.HasKey("q4"))
            {
                PlayerPrefs.SetInt("q4", Random.Range(301, 325));
            }
            else
            {
                PlayerPrefs.SetInt("q4", PlayerPrefs.GetInt("q4") + 1);
                if (PlayerPrefs.GetInt("q4") == 325)
                {
                    PlayerPrefs.SetInt("q4", 301);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q4");
        }
        if (queNo == 4)
        {
            if (!PlayerPrefs.HasKey("q5"))
            {
                PlayerPrefs.SetInt("q5", Random.Range(401, 425));
            }
            else
            {
                PlayerPrefs.SetInt("q5", PlayerPrefs.GetInt("q5") + 1);
                if (PlayerPrefs.GetInt("q5") == 425)
                {
                    PlayerPrefs.SetInt("q5", 401);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q5");
        }
        if (queNo == 5)
        {
            if (!PlayerPrefs.HasKey("q6"))
            {
                PlayerPrefs.SetInt("q6", Random.Range(501, 525));
            }
            else
            {
                PlayerPrefs.SetInt("q6", PlayerPrefs.GetInt("q6") + 1);
                if (PlayerPrefs.GetInt("q6") == 525)
                {
                    PlayerPrefs.SetInt("q6", 501);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q6");
        }
        if (queNo == 6)
        {
            if (!PlayerPrefs.HasKey("q7"))
            {
                PlayerPrefs.SetInt("q7", Random.Range(601, 625));
            }
            else
            {
                PlayerPrefs.SetInt("q7", PlayerPrefs.GetInt("q7") + 1);
                if (PlayerPrefs.GetInt("q7") == 625)
                {
                    PlayerPrefs.SetInt("q7", 601);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q7");
        }
        if (queNo == 7)
        {
            if (!PlayerPrefs.HasKey("q8"))
            {
                PlayerPrefs.SetInt("q8", Random.Range(701, 725));
            }
            else
            {
                PlayerPrefs.SetInt("q8", PlayerPrefs.GetInt("q8") + 1);
                if (PlayerPrefs.GetInt("q8") == 725)
                {
                    PlayerPrefs.SetInt("q8", 701);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q8");
        }
        if (queNo == 8)
        {
            if (!PlayerPrefs.HasKey("q9"))
            {
                PlayerPrefs.SetInt("q9", Random.Range(801, 825));
            }
            else
            {
                PlayerPrefs.SetInt("q9", PlayerPrefs.GetInt("q9") + 1);
                if (PlayerPrefs.GetInt("q9") == 825)
                {
                    PlayerPrefs.SetInt("q9", 801);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q9");
        }
        if (queNo == 9)
        {
            if (!PlayerPrefs.HasKey("q10"))
            {
                PlayerPrefs.SetInt("q10", Random.Range(901, 925));
            }
            else
            {
                PlayerPrefs.SetInt("q10", PlayerPrefs.GetInt("q10") + 1);
                if (PlayerPrefs.GetInt("q10") == 925)
                {
                    PlayerPrefs.SetInt("q10", 901);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q10");
        }
        if (queNo == 10)
        {
            if (!PlayerPrefs.HasKey("q11"))
            {
                PlayerPrefs.SetInt("q11", Random.Range(1001, 1025));
            }
            else
            {
                PlayerPrefs.SetInt("q11", PlayerPrefs.GetInt("q11") + 1);
                if (PlayerPrefs.GetInt("q11") == 1025)
                {
                    PlayerPrefs.SetInt("q11", 1001);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q11");
        }
        if (queNo == 11)
        {
            if (!PlayerPrefs.HasKey("q12"))
            {
                PlayerPrefs.SetInt("q12", Random.Range(1101, 1125));
            }
            else
            {
                PlayerPrefs.SetInt("q12", PlayerPrefs.GetInt("q12") + 1);
                if (PlayerPrefs.GetInt("q12") == 1125)
                {
                    PlayerPrefs.SetInt("q12", 1101);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q12");
        }
        if (queNo == 12)
        {
            if (!PlayerPrefs.HasKey("q13"))
            {
                PlayerPrefs.SetInt("q13", Random.Range(1201, 1225));
            }
            else
            {
                PlayerPrefs.SetInt("q13", PlayerPrefs.GetInt("q13") + 1);
                if (PlayerPrefs.GetInt("q13") == 1225)
                {
                    PlayerPrefs.SetInt("q13", 1201);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q13");
        }
        if (queNo == 13)
        {
            if (!PlayerPrefs.HasKey("q14"))
            {
                PlayerPrefs.SetInt("q14", Random.Range(1301, 1325));
            }
            else
            {
                PlayerPrefs.SetInt("q14", PlayerPrefs.GetInt("q14") + 1);
                if (PlayerPrefs.GetInt("q14") == 1325)
                {
                    PlayerPrefs.SetInt("q14", 1301);
                }
            }

            queNoArray = PlayerPrefs.GetInt("q14");
        }
    }

    // Update is called once per frame
    void Update () {
	    // Fades the fader and its logo out while easing the fader's scale from 3 back to 1.
	    if(clr.a > 0)
        {
            clr.a -= Time.deltaTime * 1f;
            fader.transform.localScale =  Vector3.Lerp(fader.transform.localScale, Vector3.one, Time.deltaTime * 2);
            fader.color = clr;
            faderlogo.color = clr;
        }

        // While helpOn is set, eases the lifelines panel open at 40 times the frame time. Once x
        // reaches 1, the scale is set exactly and the flag is cleared.
        if (helpOn)
        {
            lifelinesPanel.localScale = Vector3.Lerp(lifelinesPanel.localScale, Vector3.one, Time.deltaTime * 40);
            if(lifelinesPanel.localScale.x >= 1)
            {
                lifelinesPanel.localScale = Vector3.one;
                helpOn = false;
            }
        }

        // Does the same for closing, but only x goes to 0, so the panel folds horizontally.
        if (helpOff)
        {
            lifelinesPanel.localScale = Vector3.Lerp(lifelinesPanel.localScale, new Vector3(0, 1, 1), Time.deltaTime * 40);
            if (lifelinesPanel.localScale.x <= 0)
            {
                lifelinesPanel.localScale = new Vector3(0, 1, 1);
                helpOff = false;
            }
        }
    }

    /// <summary>
    /// Toggles the lifelines panel only from its exact open (x = 1) or closed (x = 0) scale, so a
    /// click mid-animation, with x in between, leaves it alone. An open ladder panel is closed as
    /// well.
    /// </summary>
    public void OnHelp()
    {
        UIManager.instance.OnButtonClick();
        if (lifelinesPanel.localScale.x == 0)
        {
            StartCoroutine(OnHelpOn());
        }
        if (lifelinesPanel.localScale.x == 1)
        {
            StartCoroutine(OnHelpOff());
        }

        if (moneyPaneTransform.localScale.x == 1)
        {
            OnMoneyButton();
        }
    }

    /// <summary>
    /// Eases the panel open over about 0.5 s. The counter rises by twice the frame time, and each
    /// frame lerps from the current scale by that counter, so the final step, with counter at 1 or
    /// more, lands exactly on the target.
    /// </summary>
    IEnumerator OnHelpOn()
    {
        float counter = 0;
        while(counter< 1)
        {
            counter += Time.deltaTime * 2;
            lifelinesPanel.localScale = Vector3.Lerp(lifelinesPanel.localScale, Vector3.one, counter);
            yield return 0;
        }
    }

    IEnumerator OnHelpOff()
    {
        float counter = 0;
        while (counter < 1)
        {
            counter += Time.deltaTime * 2;
            lifelinesPanel.localScale = Vector3.Lerp(lifelinesPanel.localScale, new Vector3(0, 1, 1), counter);
            yield return 0;
        }
    }
    
    /// <summary>
    /// Toggles the prize ladder between its exact closed and open x scales. Several input handlers
    /// call it to close the ladder first.
    /// </summary>
    public void OnMoneyButton()
    {
        if(moneyPaneTransform.localScale.x == 0)
        {
            StartCoroutine(OnMoneyPanel());
        }
        if (moneyPaneTransform.localScale.x == 1)
        {
            StartCoroutine(OnMoneyPanelOff());
        }
    }
    /// <summary>
    /// Opens the ladder over about one second while narrowing this object's own transform to 0.8 in
    /// x. OnMoneyPanelOff undoes both.
    /// </summary>
    IEnumerator OnMoneyPanel()
    {
        float counter = 0;
        UIManager.instance.OnNewQuestion();
        while (counter < 1)
        {
            counter += Time.deltaTime;
            moneyPaneTransform.localScale = Vector3.Lerp(moneyPaneTransform.localScale, Vector3.one, counter);
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.8f, 1, 1), counter);
            yield return 0;
        }
    }
    IEnumerator OnMoneyPanelOff()
    {
        float counter = 0;
        UIManager.instance.OnNewQuestion();
        while (counter < 1)
        {
            counter += Time.deltaTime;
            moneyPaneTransform.localScale = Vector3.Lerp(moneyPaneTransform.localScale, new Vector3(0, 1, 1), counter);
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, counter);
            yield return 0;
        }
    }

    /// <summary>
    /// Asks for exit confirmation; msgCode 1 makes Yes run ExecuteAction's exit branch.
    /// </summary>
    public void OnHomeButton()
    {
        UIManager.instance.OnButtonClick();
        if (moneyPaneTransform.localScale.x == 1)
        {
            OnMoneyButton();
        }
        msgCode = 1; // code for exit
        OnSurityPanel("Are you sure ? You want to exit.");
    }

    public void OnSurityPanel(string surityMsg)
    {
        surityMsgTxt.text = surityMsg;
        surityPanelMsgBox.SetActive(true);
    }

    /// <summary>
    /// The pending action runs before selectedOpt is cleared, because the answer check reads it.
    /// </summary>
    public void OnYesSurity()
    {
        UIManager.instance.OnSurityYesNo();
        surityPanelMsgBox.SetActive(false);
        ExecuteAction();
        selectedOpt = null;
    }
    public void OnNoSurity()
    {
        UIManager.instance.OnSurityYesNo();
        surityPanelMsgBox.SetActive(false);
        // Choosing No gives back the input that OnOption took away for an answer not yet
        // confirmed, so the player can choose an answer again. Input that the typing has not yet
        // given, or that a confirmed answer took, stays locked.
        if (selectedOpt != null)
        {
            dataloaded = true;
        }
        selectedOpt = null;
    }

    /// <summary>
    /// Carries out the confirmed action. For an answer (msgCode 2) it compares selectedOpt with
    /// trueAns. A right answer shows the explanation, the current rung's prize and the Next button.
    /// A wrong answer shows the right answer, the safe prize and the Home button.
    /// </summary>
    public void ExecuteAction()
    {
        if (msgCode == 1)
        {
             
            GoogleMobileAdsDemoScript.instance.ShowInterstitial();
            UIManager.instance.OnExitMainScreen(); 
        }

        if (msgCode == 2)
        {
            if (selectedOpt == trueAns)
            {
                nextBtnSurityPan.gameObject.SetActive(true);
                homeBtnSurityPan.gameObject.SetActive(false);

                if (UIManager.instance.languageToggle.isOn)
                {
                    description.text = QuestionAndAnswers.instance.questionArray[queNoArray, 6];
                }
                else
                {
                    description.text = QuestionAndAnswers2.instance.questionArray[queNoArray, 6];
                }

                answerPane.SetActive(true);
                // The prize comes from the rung object's name, not its text.
                winMoneyVal.text = "₹ " + moneyValues[queNo].name;
                description.color = truAnswerColr;
                UIManager.instance.OnRightAnswer();
                
            }
            else
            {
                description.color = wrongAnswerColr;
                nextBtnSurityPan.gameObject.SetActive(false);
                homeBtnSurityPan.gameObject.SetActive(true);
                description.text = "Oops, Your answer is wrong. The Right answer is : " + trueAns;
                answerPane.SetActive(true);
                UIManager.instance.OnWrongAnswer();

                // The safe levels are ladder steps 3, 7 and 11. These checks run in rising order,
                // so the highest safe level reached wins. For example, queNo 9 first gives step
                // 3's prize and then step 7's. At step 3 or below the prize is 0. Only a wrong
                // answer sets safeLevelMoney.
                if (queNo > 3)
                {
                    winMoneyVal.text = "₹ " + moneyValues[3].name;
                    safeLevelMoney = int.Parse(moneyValues[3].name);
                }
                if (queNo > 7)
                {
                    winMoneyVal.text = "₹ " + moneyValues[7].name;
                    safeLevelMoney = int.Parse(moneyValues[7].name);
                }
                if (queNo > 11)
                {
                    winMoneyVal.text = "₹ " + moneyValues[11].name;
                    safeLevelMoney = int.Parse(moneyValues[11].name);
                }
                if(queNo <= 3)
                {
                    winMoneyVal.text = "₹ 0";
                    safeLevelMoney = 0;
                }
            }
        }
    }
    /// <summary>
    /// Saves a winner entry once a name is typed. It stores today's day, month and year, whether
    /// each lifeline was still usable (1) or used (0) judged by its button's interactable state,
    /// and the name, then reloads the scene. An empty name does nothing.
    /// </summary>
    public void OkayNameBox()
    {
        if(nameInput.text != string.Empty && nameInput.text != null)
        {
            UIManager.instance.OnButtonClick();
            PlayerPrefs.SetString("Day", System.DateTime.Now.Day.ToString());
            PlayerPrefs.SetString("Month", System.DateTime.Now.Month.ToString());
            PlayerPrefs.SetString("Year", System.DateTime.Now.Year.ToString());

            if (adBtn.interactable)
            {
                PlayerPrefs.SetInt("Audll", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Audll", 0);
            }
            if (phBtn.interactable)
            {
                PlayerPrefs.SetInt("Phnll", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Phnll", 0);
            }
            if (fiftyBtn.interactable)
            {
                PlayerPrefs.SetInt("Ffnll", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Ffnll", 0);
            }
            if (resetBtn.interactable)
            {
                PlayerPrefs.SetInt("Restnll", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Restnll", 0);
            }

            PlayerPrefs.SetString("WinnerName", nameInput.text);
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    /// <summary>
    /// Moves on after a right answer. Reaching the rung named 70000000 records that prize as the
    /// stored best and asks for a winner name. Otherwise an interstitial shows when leaving steps
    /// 3, 7 and 11, and the next step loads.
    /// </summary>
    public void OnNextQuestion()
    {
        answerPane.SetActive(false);
        UIManager.instance.OnButtonClick();
        if (moneyValues[queNo].name == "70000000")
        {
            PlayerPrefs.SetString("MoneyText", "70000000");
            nameBox.SetActive(true);
        }
        else
        {
            if (queNo == 3)
            {
                
                GoogleMobileAdsDemoScript.instance.ShowInterstitial(); 
            }
            if (queNo == 7)
            {
                GoogleMobileAdsDemoScript.instance.ShowInterstitial(); 
            }
            if (queNo == 11)
            {
                GoogleMobileAdsDemoScript.instance.ShowInterstitial(); 
            }
            // Must increase before LoadQuestion, which reads queNo for the row, the rung and the
            // shown prize.
            queNo++;
            LoadQuestion();
        }
    }

    /// <summary>
    /// Ends the game after a wrong answer. The safe prize is recorded, and a name asked for, only
    /// when it beats the stored best. For example, a stored 0 with rung 3's safe prize prompts for
    /// a name, while a safe prize of 0 just reloads the scene.
    /// </summary>
    public void OnGameLose()
    {
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
         
        if (int.Parse(PlayerPrefs.GetString("MoneyText")) < safeLevelMoney)
        {
            PlayerPrefs.SetString("MoneyText", safeLevelMoney.ToString());
            nameBox.SetActive(true);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    /// <summary>
    /// Needs the question fully typed. Tells the poll manager which option holds the right answer;
    /// the button is disabled later, in OkAudiencePoll.
    /// </summary>
    public void OnAudience()
    {
        if(dataloaded == true)
        {
            UIManager.instance.OnButtonClick();
            if (moneyPaneTransform.localScale.x == 1)
            {
                OnMoneyButton();
            }
            audiencePane.SetActive(true);
            if (optA.text == trueAns)
            {
                AudiencePollManager.instance.OnOptionA();
            }
            if (optB.text == trueAns)
            {
                AudiencePollManager.instance.OnOptionB();
            }
            if (optC.text == trueAns)
            {
                AudiencePollManager.instance.OnOptionC();
            }
            if (optD.text == trueAns)
            {
                AudiencePollManager.instance.OnOptionD();
            }
        }
    }

    /// <summary>
    /// Hands the right-answer text to the phone panel, which reveals it after its call sequence.
    /// The button is disabled later, in OkPhoneFriend.
    /// </summary>
    public void OnPhone()
    {
        if (dataloaded == true)
        {
            UIManager.instance.OnButtonClick();
            if (moneyPaneTransform.localScale.x == 1)
            {
                OnMoneyButton();
            }
            phonePane.SetActive(true);
            PhonePanel.instance.OnCall(trueAns);
        }
    }

    /// <summary>
    /// Swaps the question once. It disables its own button, locks input and calls LoadQuestion,
    /// whose SetQuestionNumber moves this step's stored row on by one. For example, on step 0 with
    /// q1 at 7, row 8 is shown.
    /// </summary>
    public void OnResetq()
    {
        if (dataloaded == true)
        {
            UIManager.instance.OnButtonClick();
            if (moneyPaneTransform.localScale.x == 1)
            {
                OnMoneyButton();
            }
            dataloaded = false;
            resetBtn.gameObject.GetComponent<Image>().color = deActivateClr;
            resetBtn.interactable = false;
            LoadQuestion();
        }
    }

    /// <summary>
    /// Hides two options that are not the right answer, checking them in the order A, D, B, C and
    /// stopping at two. For example, with B right, A and D go; with A right, D and B go.
    /// </summary>
    public void On5050()
    {
        if (dataloaded == true)
        {
            UIManager.instance.OnSurityYesNo();
            if (moneyPaneTransform.localScale.x == 1)
            {
                OnMoneyButton();
            }
            int hidden = 0;
            if (hidden < 2 && optA.text != trueAns)
            {
                a.SetActive(false);
                hidden++;
            }
            if (hidden < 2 && optD.text != trueAns)
            {
                d.SetActive(false);
                hidden++;
            }
            if (hidden < 2 && optB.text != trueAns)
            {
                b.SetActive(false);
                hidden++;
            }
            if (hidden < 2 && optC.text != trueAns)
            {
                c.SetActive(false);
                hidden++;
            }
            fiftyBtn.gameObject.GetComponent<Image>().color = deActivateClr;
            fiftyBtn.interactable = false;
        }
    }

    /// <summary>
    /// Closes the poll and uses up the lifeline by greying out and disabling its button.
    /// </summary>
    public void OkAudiencePoll()
    {
        UIManager.instance.OnSurityYesNo();
        audiencePane.SetActive(false);
        adBtn.gameObject.GetComponent<Image>().color = deActivateClr;
        adBtn.interactable = false;
    }

    public void OkPhoneFriend()
    {
        UIManager.instance.OnSurityYesNo();
        phonePane.SetActive(false);
        phBtn.gameObject.GetComponent<Image>().color = deActivateClr;
        phBtn.interactable = false;
    }

    /// <summary>
    /// Handles a click on an option. An open ladder panel closes even while input is locked.
    /// Otherwise the chosen text is held, msgCode becomes 2 and input stays locked until No returns
    /// it or the next question finishes typing.
    /// </summary>
    public void OnOption(Text opText)
    {
        if(moneyPaneTransform.localScale.x == 1)
        {
            StartCoroutine(OnMoneyPanelOff());
        }

        if (dataloaded == true)
        {
            UIManager.instance.OnAnswerClick();
            selectedOpt = opText.text;
            surityMsgTxt.text = "Are you sure ?, '" + opText.text + "' is right answer ?";
            msgCode = 2;
            surityPanelMsgBox.SetActive(true);
            dataloaded = false;
        }
    }
}
