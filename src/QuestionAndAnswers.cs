using UnityEngine;

/// <summary>
/// The English question table. Row n*100+1 to n*100+24 belongs to ladder step n; column 0 holds
/// the question, 1 to 4 the answers, 5 the right answer as text and 6 the explanation.
/// </summary>
public class QuestionAndAnswers : MonoBehaviour
{
    public static QuestionAndAnswers instance;

    public string[,] questionArray;

    private void Awake()
    {
        instance = this;
        questionArray = new string[1700, 7];
        questionAnswer();
    }

    void questionAnswer()
    {
        FillArithmetic(questionArray, "What is {0} ?", "Right! {0} = {1}");
    }

    /// <summary>
    /// Fills every row that MainSceneManager.SetQuestionNumber can pick with a sum whose numbers
    /// grow with the step. question and explanation are the table's wording: {0} is the sum and
    /// {1} its result. The four answers differ, and the right one's place moves from row to row.
    /// </summary>
    public static void FillArithmetic(string[,] table, string question, string explanation)
    {
        string[] signs = { "+", "-", "×" };
        for (int step = 0; step < 14; step++)
        {
            for (int i = 1; i <= 24; i++)
            {
                int row = step * 100 + i;
                int first = (step + 1) * (step + 1) * (3 * i + 17);
                int second = (step + 1) * (i + 4);
                int sign = i % 3;
                int result = sign == 0 ? first + second : sign == 1 ? first - second : first * second;
                int gap = (step + 1) * (i % 5 + 1);
                int place = (i + step) % 4;
                string sum = first + " " + signs[sign] + " " + second;

                table[row, 0] = string.Format(question, sum);
                for (int option = 0; option < 4; option++)
                {
                    table[row, option + 1] = (result + gap * (option - place)).ToString();
                }
                table[row, 5] = result.ToString();
                table[row, 6] = string.Format(explanation, sum, result);
            }
        }
    }
}
