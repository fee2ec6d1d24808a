/*
 * On Awake, publishes itself as the static instance, allocates a 1700-by-7 string table, then
 * calls questionAnswer().
 */
using UnityEngine;

public partial class QuestionAndAnswers2 : MonoBehaviour
{
    public static QuestionAndAnswers2 instance;

    public string[,] questionArray;

    private void Awake()
    {
        instance = this;
        questionArray = new string[1700, 7];
        questionAnswer();
    }

    // Use this for initialization
    void Start()
    {

    }
}
