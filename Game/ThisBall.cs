/*
 * Declares serializable match and over records, and a Unity component for one ball slot in a
 * prediction grid. Each frame the component redraws its label from an integer code and shows or
 * hides its highlight from `isSelected`. Clicks pass only the ball's index on to
 * `PredictionManager`.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MatchDetails
{
    public int BuildID;
    public int MatchId;
    public string OppTeamName;
    public string StartDate;
    public string MatchStatus;
    public string MatchDetail;
    public string TossStatus;
    public int CurrentInning;
    public int CurrentRuns;
    public int CurrentWickets;
    public int CurrentOver;
    public string MatchWinner;
    public List<Overs> Overs;
}

[Serializable]
public class MyMatchDetails
{
    public int MatchId;
    public string TossWinner;
    public string MatchWinner;
    public List<Overs> Overs;
    public int MyPoints;
}

[Serializable]
public class Overs
{
    public int Inning;
    public int OverId;
    public string OverDetail;
}

public class ThisBall : MonoBehaviour
{
    public int _ballIndex;
    public int _ballValue;
    public int _ballPrevValue;

    public Text _ballValLabel;

    public bool isSelected = false;
    public GameObject _selectionImg;
    private void Start()
    {
    }

    /// <summary>
    /// Label and highlight are refreshed every frame, so changes to `_ballValue` or `isSelected`
    /// appear by the next frame.
    /// </summary>
    private void Update()
    {
        BallValuePresentor(_ballValue);
        if (isSelected)
        {
            _selectionImg.SetActive(true);
        }
        else
        {
            _selectionImg.SetActive(false);
        }
    }

    private void BallValuePresentor(int value)
    {
        // Codes 96 to 99 map to text tags, and any other value prints as a number: 99 shows "Wkt"
        // and 4 shows "4".
        switch (value)
        {
            case (99):
                _ballValLabel.text = "Wkt";
                break;
            case (98):
                _ballValLabel.text = "Nb";
                break;
            case (97):
                _ballValLabel.text = "Wd";
                break;
            case (96):
                _ballValLabel.text = "Extra";
                break;
            default:
                _ballValLabel.text = value.ToString();
                break;
        }

    }
    public void OnMyClick()
    {
        // Only the index is sent, so the manager must look up the value itself.
        PredictionManager.SharedInstance.OnClickBallSelect(_ballIndex);
    }
}
