/*
 * Opens the leaderboard panel for one level. OpenLeaderBoards shows the panel and labels it with
 * the level number. It then copies this component's level, scene, world and minimum values into
 * the FindAPI component found under LeaderBoards, and calls that component's GiveActionsToButton.
 */
using UnityEngine;

public class OpenLevelStart : MonoBehaviour {

    public int lvlNum;
    public int sceneNum;
    public int worldNum;

    public int minLvl;
    public int minTicket;
    public GameObject LeaderBoards;
    public GameObject LeaderBoardsPanel;

    public UnityEngine.UI.Text LeaderBoardsText;

    FindAPI lvlSrtScript;
    public void OpenLeaderBoards()
    {
        LeaderBoardsPanel.SetActive(true);
        // The FindAPI component is looked up again on every open, so it must exist under
        // LeaderBoards before the values are copied into it.
        lvlSrtScript = LeaderBoards.GetComponentInChildren<FindAPI>();

        LeaderBoardsText.text = "LEVEL "+lvlNum.ToString();

        GiveAttributesToLeaderBoardButton();
    }

    void GiveAttributesToLeaderBoardButton()
    {
        lvlSrtScript.lvlnum = lvlNum;
        lvlSrtScript.sceneNum = sceneNum;
        lvlSrtScript.worldNum = worldNum;
        lvlSrtScript.minLvl = minLvl;
        lvlSrtScript.minTicket = minTicket;
        lvlSrtScript.GiveActionsToButton();
    }
}
