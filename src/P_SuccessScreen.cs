/// <summary>
/// Result panel: UpdateScoreGUI copies ScoreManager's score and money earned into its labels and
/// refreshes the level-selection money label, and Continue returns to level selection.
/// </summary>
public class P_SuccessScreen : GuiALRORIO<P_SuccessScreen>
{

    public UILabel ScoreLabel;
    public UILabel MoneyEarnedLabel;

    public void Continue()
    {
        PanelTween.ShowGuis(P_LevelSelection.PT);
    }

    public void UpdateScoreGUI()
    {
        ScoreLabel.text = ScoreManager.I.PlayerScore.ToString();
        MoneyEarnedLabel.text = ScoreManager.I.MoneyEarned.ToString();
        P_LevelSelection.I.SetMoneyLabel();
    }
}
