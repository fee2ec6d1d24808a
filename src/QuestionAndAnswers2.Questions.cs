/// <summary>
/// The Hindi question table: the same sums as QuestionAndAnswers, in Hindi wording.
/// </summary>
public partial class QuestionAndAnswers2
{
    void questionAnswer()
    {
        QuestionAndAnswers.FillArithmetic(questionArray, "{0} कितना होता है ?", "सही उत्तर ! {0} = {1}");
    }
}
