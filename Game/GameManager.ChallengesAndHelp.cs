/*
 * Sends the player into a quick challenge or to a prompt to buy it, and draws the challenge lists,
 * the buy prompt, the insufficient-coins popup, and the help, credits and game-center screens.
 * CheckCoinsForQuickChallenges compares Total_Coins with a price tier and reads a PlayerPrefs
 * unlock flag keyed by the challenge name, then moves GameStates to loading or to
 * COMPLETE_PREVIOUS_QUICK_CHALLANGES. Complete_Previous_Quick_Challenge runs on each GUI pass in
 * that state. It spends coins, writes the unlock flag and the saved coin total, and shares
 * showppopupflag with the popup, which clears it and opens the store. help keeps its current page
 * in helpCount between passes and creates or destroys the ImageDisplay prefab as pages change,
 * while AboutUs scrolls by lowering Yposition on each pass.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// check coins for quick challenges into store.
    /// </summary>
    void CheckCoinsForQuickChallenges()
    {

            // The option index falls into tiers 0, 1–2, 3–8 and 9–14, with coin thresholds 500,
            // 500, 1000 and 2500. An option outside 0–14, or a league other than 1 or 2, matches
            // no case and leaves the state unchanged. For example, option 5 in league 2 with 1200
            // coins and a stored flag of 1 goes to loading, and with 900 coins it goes to the
            // complete-previous state.
            switch (SwipeScrollableObjects.currentSelectedOption)
            {
                //if coins >= 500 then guideline popup
                //else move into the complete previous quick challenges game state.

                case 0:
                    {
                        // Only leagues 1 and 2 are handled here. The league picks which name array
                        // supplies the PlayerPrefs key for the unlock flag.
                        switch (LeagueSelectedNo)
                        {
                            case 1:
                                {
                                    //if (first challenge open) && (coins>=500)
                                    if (Total_Coins >= 500 && PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
                                        // On success the state is set to loading first and
                                        // Quick_Challenge_CoinsDeduction is called after it. The
                                        // failure path only changes state.
                                        GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
		                                Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
			                             // The flag must equal exactly 1, and PlayerPrefs.GetInt
			                             // returns 0 for a missing key. A challenge that was never
			                             // unlocked ends up here, and so does an unlocked one when
			                             // coins are short.
			                             GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                            case 2:
                                {
                                    //if (first challenge open) && (coins>=500)
                                    if (Total_Coins >= 500 && PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
        			                    GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
	        		    	            GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                        }

                        break;
                    }
                // Options 1 and 2 use the same 500 threshold as option 0, so both cases act the
                // same way.
                case 1:
                case 2:
                    {
                        switch (LeagueSelectedNo)
                        {
                            case 1:
                                {
                                    //if (first challenge open) && (coins>=500)
                                    if (Total_Coins >= 500 && PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
                                        GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
			                             GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                            case 2:
                                {
                                    //if (first challenge open) && (coins>=500)
                                    if (Total_Coins >= 500 && PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
        			                    GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
	        		    	            GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                        }

                        break;
                    }
                // Options 3 to 8 need at least 1000 coins. With 999 coins the player reaches the
                // complete-previous state even when the challenge is unlocked.
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    {
                        switch (LeagueSelectedNo)
                        {
                            case 1:
                                {
                                    //if (first challenge open) && (coins>=1000)
                                    if (Total_Coins >= 1000 && PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
                                        GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
			                             GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                            case 2:
                                {
                                    //if (first challenge open) && (coins>=1000)
                                    if (Total_Coins >= 1000 && PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
        			                    GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
	        		    	            GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                        }

                        break;
                    }
                // Options 9 to 14 need at least 2500 coins. Options 15 and above match no case.
                case  9:
                case  10:
                case  11:
                case  12:
                case  13:
                case  14:
                    {
                         switch (LeagueSelectedNo)
                         {
                               case 1:
                               {
                                    //if (first challenge open) && (coins>=2500)
                                    if (Total_Coins >= 2500 && PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
                                        GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
			                             GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                                case 2:
                                {
                                    //if (first challenge open) && (coins>=2500)
                                    if (Total_Coins >= 2500 && PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption]) ==1)
                                    {
        			                    GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
                                        Quick_Challenge_CoinsDeduction();
                                    }
                                    else
                                    {
	        		    	            GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
                                    }

                                    break;
                                }
                        }

                        break;
                    }
            }
        }

	/// <summary>
	/// windowID 0 fills the first league's list and 1 fills the second. Any other value does
	/// nothing. Each call rewrites the stars, text and strip texture of 15 rows, so the name and
	/// detail arrays need at least 15 entries and the list object needs at least 15 children.
	/// </summary>
	void SubChallenges_One_Window(int windowID)
	{	
		Rect scrollArea = new Rect(18f, 10f, 585f, 342f);
        Rect viewArea = new Rect(0f, 0f, 80f, numRows * 61); 
		
		switch (windowID)
		{
			// window is challange one
			case 0:
			{
                // The found object is cached in the field so later calls skip the scene search.
                // GameObject.Find only returns active objects, so the list must be active the
                // first time this runs.
                if (subChallange1Object == null)
                {
                    subChallange1Object = GameObject.Find("SubChallanges1/BackGround/Objects");
                }
				
				// This hides all 45 title stars (15 rows times 3) once. Because "StarPrefs" is
				// stored as 1 in PlayerPrefs afterwards, the hiding is skipped on later calls and
				// after restarts.
				if (PlayerPrefs.GetInt("StarPrefs") == 0)
				{
                    for (int n = 0; n < 15; n++)
                    {
                        for (int i = 1; i <= 3; i++)
                        {
                            // Each row child must contain Lock/titleStar1, titleStar2 and
                            // titleStar3, or the chained Find returns null and the call fails.
                            subChallange1Object.transform.GetChild(n).transform.Find("Lock").transform.Find("titleStar" + i).gameObject.SetActive(false);
                        }
                    }
					PlayerPrefs.SetInt("StarPrefs",1);
				}
				
				for (int i = 0; i < 15; i++)
				{
					// Star-count keys are numbered from 1, so row 0 reads SC_First_StarCount1 and
					// row 14 reads SC_First_StarCount15.
					SetStar(PlayerPrefs.GetInt("SC_First_StarCount"+(i+1)), i);
				}
				
                for (int i = 0; i < 15; i++)
                {
                    TextMesh heading = (TextMesh)subChallange1Object.transform.GetChild(i).transform.Find("textHeading").GetComponent(typeof(TextMesh));
                    heading.text = SubChallengeOneIcons[i];

                    TextMesh title = (TextMesh)subChallange1Object.transform.GetChild(i).transform.Find("title").GetComponent(typeof(TextMesh));
                    title.text = SubChallengeOneIconsDetail[i];

                    // The challenge name is also its PlayerPrefs key. A value of 0, or a missing
                    // key, shows the lock strip, and any other value shows the star strip. The
                    // texture is loaded through Resources on every call, and in Unity, reading
                    // Renderer.material gives that renderer its own material instance.
                    if (PlayerPrefs.GetInt(SubChallengeOneIcons[i]) == 0)
                    {
                        subChallange1Object.transform.GetChild(i).transform.GetChild(0).transform.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEXT_QUICKCHALLENGE_LOCK_STRIP");
                    }
                    else
                    {
                        subChallange1Object.transform.GetChild(i).transform.GetChild(0).transform.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEXT_QUICKCHALLENGE_STAR_STRIP");
                    }
                }

			 	break;	
			}
			
			// window is challange two
			case 1:
			{
                if (subChallange2Object == null)
                {
                    subChallange2Object = GameObject.Find("SubChallanges2/BackGround/Objects");
                }

                // The second list has its own one-time flag, "StarPrefs1", so each list's stars
                // are hidden independently of the other's.
                if (PlayerPrefs.GetInt("StarPrefs1") == 0)
                {
                    for (int n = 0; n < 15; n++)
                    {
                        for (int i = 1; i <= 3; i++)
                        {
                            subChallange2Object.transform.GetChild(n).transform.Find("Lock").transform.Find("titleStar" + i).gameObject.SetActive(false);
                        }
                    }
                    PlayerPrefs.SetInt("StarPrefs1", 1);
                }

                for (int i = 0; i < 15; i++)
                {
                    // The second league reads its star counts from SC_Second_StarCount1 to
                    // SC_Second_StarCount15, using the same 1-based numbering as the first list.
                    SetStar(PlayerPrefs.GetInt("SC_Second_StarCount"+(i+1)), i);
                }

                for (int i = 0; i < 15; i++)
                {
                    TextMesh heading = (TextMesh)subChallange2Object.transform.GetChild(i).transform.Find("textHeading").GetComponent(typeof(TextMesh));
                    heading.text = SubChallengeTwoIcons[i];
                    TextMesh title = (TextMesh)subChallange2Object.transform.GetChild(i).transform.Find("title").GetComponent(typeof(TextMesh));
                    title.text = SubChallengeOneIconsDetail[i];

                    // The lock or star strip follows the PlayerPrefs flag stored under the second
                    // league's challenge name.
                    if (PlayerPrefs.GetInt(SubChallengeTwoIcons[i]) == 0)
                    {
                        subChallange2Object.transform.GetChild(i).transform.GetChild(0).transform.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEXT_QUICKCHALLENGE_LOCK_STRIP");
                    }
                    else
                    {
                        subChallange2Object.transform.GetChild(i).transform.GetChild(0).transform.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEXT_QUICKCHALLENGE_STAR_STRIP");
                    }
                }
			 	break;	
			}
		}
	}

    /// <summary>
    /// This draws the buy prompt for the selected challenge on every GUI pass. showppopupflag
    /// switches between the prompt with its Yes and No buttons and the insufficient-coins popup,
    /// and it stays set across passes until the popup's OK clears it.
    /// </summary>
    public void Complete_Previous_Quick_Challenge()
    {
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
		
		// The shadow panel behind the prompt is drawn only while the popup is hidden.
		if(!showppopupflag)
		{
        	gui.DrawTexture(110f,125f, 750f, 335f, IMAGE_TYPE.TEX_TOUR_OVERSSHADOW);
		}

        // Option 0 never shows a price. It sets the flag on its first pass, so only the
        // insufficient-coins popup appears.
        if(SwipeScrollableObjects.currentSelectedOption == 0)
        {	showppopupflag=true;
        }
        else
        {
			if(!showppopupflag)
			{
	            // If the selected challenge is already unlocked in league 1 or 2, the popup
	            // replaces the price prompt from then on. In leagues 3 to 5 this test is false, so
	            // the price is always shown there.
	            if((LeagueSelectedNo == 1 && PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption]) == 1)
	               || (LeagueSelectedNo == 2 && PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption]) == 1))
	            {
		            showppopupflag = true;
	            }
	            else
	            {
	        	    // The blank in this sentence is filled by the price label drawn at x 310 on the
	        	    // same row. Moving either label breaks the overlap.
	        	    gui.Label(265f, 225f, 500f, 150f, "Pay               coins or clear previous challenge to proceed", 22, Color.white);
		            // The price shown follows the tier: 1000 for options 1–2, 2000 for 3–8 and
		            // 5000 for 9–14. These match the amounts the Yes handler below takes off. Any
		            // other option draws no number in the gap.
		            switch (SwipeScrollableObjects.currentSelectedOption)
	    	        {
	    	            case 1:
	    	            case 2:
						{
		                    gui.Label(310f, 225f, 60f, 40f, "1000", 22, Color.white);
	    	                break;
						}
	    	            case  3:
	    	            case  4:
	    	            case  5:
	    	            case  6:
	    	            case  7:
	    	            case  8:
						{
		                    gui.Label(310f, 225f, 60f, 40f, "2000", 22, Color.white);
	    	                break;
						}
	    	            case 9:
	    	            case 10:
	    	            case 11:
	    	            case 12:
	    	            case 13:
	    	            case 14:
						{
		                    gui.Label(310f, 225f, 60f, 40f, "5000", 22, Color.white);
	    	                break;
						}
	    	        }
	            }
			}
        }

        
        // Yes is not even drawn while the popup flag is set, because && skips the button call. The
        // tiers are half-open ranges. For example, option 4 with 2300 coins falls in [3, 9), costs
        // 2000, leaves 300, unlocks the challenge and starts loading.
        if(!showppopupflag && gui.Button(275f, 345f, 152f, 68f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, false,null,string.Empty)) 
        {
			{
		        if (SwipeScrollableObjects.currentSelectedOption >= 1 && SwipeScrollableObjects.currentSelectedOption < 3)
		        {
			        // A shortfall raises the popup and leaves Total_Coins unchanged.
			        if(Total_Coins < 1000)
			        {
						showppopupflag=true;
			        }
			        else
			        {
                        Total_Coins = Total_Coins - 1000;				        

                        // Each of leagues 1 to 5 has its own name array, and the selected entry's
                        // key is set to 1 so CheckCoinsForQuickChallenges will treat the challenge
                        // as open. The coins are already taken off before this switch.
                        switch (LeagueSelectedNo) {
                            case 1: {
                                PlayerPrefs.SetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 2: {
                                PlayerPrefs.SetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 3: {
                                PlayerPrefs.SetInt(SubChallengeThreeIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 4: {
                                PlayerPrefs.SetInt(SubChallengeFourIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 5: {
                                PlayerPrefs.SetInt(SubChallengeFiveIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                        }

			            // Loading begins only after the unlock flag is written, so the flag is
			            // already stored when the load state takes over.
			            GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
			        }
		        }
		        else if (SwipeScrollableObjects.currentSelectedOption >= 3 && SwipeScrollableObjects.currentSelectedOption < 9)
		        {
			        if(Total_Coins < 2000)
			        {
						showppopupflag=true;
			        }
			        else
			        {
                        Total_Coins = Total_Coins - 2000;				        

                        switch (LeagueSelectedNo) {
                            case 1: {
                                PlayerPrefs.SetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 2: {
                                PlayerPrefs.SetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 3: {
                                PlayerPrefs.SetInt(SubChallengeThreeIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 4: {
                                PlayerPrefs.SetInt(SubChallengeFourIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 5: {
                                PlayerPrefs.SetInt(SubChallengeFiveIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                        }

			            GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
			        }
		        }
                else if (SwipeScrollableObjects.currentSelectedOption >= 9 && SwipeScrollableObjects.currentSelectedOption < 15)
		        {
			        if(Total_Coins < 5000)
			        {
						showppopupflag=true;
			        }
			        else
			        {
                        Total_Coins = Total_Coins - 5000;				        

                        switch (LeagueSelectedNo) {
                            case 1: {
                                PlayerPrefs.SetInt(SubChallengeOneIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 2: {
                                PlayerPrefs.SetInt(SubChallengeTwoIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 3: {
                                PlayerPrefs.SetInt(SubChallengeThreeIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 4: {
                                PlayerPrefs.SetInt(SubChallengeFourIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                            case 5: {
                                PlayerPrefs.SetInt(SubChallengeFiveIcons[SwipeScrollableObjects.currentSelectedOption], 1);
                                break;
                            }
                        }

			            GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
			        }
		        }
                // The coin total is saved under "Initial_coin" on every Yes press. This includes
                // presses where coins were short and the value did not change.
                PlayerPrefs.SetInt("Initial_coin", Total_Coins);
            }
        }


        // No returns to the selected league's challenge list. Leagues 4 and 5 have empty cases, so
        // the state stays the same and the prompt keeps drawing.
        if(!showppopupflag && gui.Button(545f, 345f, 152f, 68f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false,null,string.Empty)) 
        {
            switch (LeagueSelectedNo)
            {
                case 1:
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_ONE);
                        break;
                    }
                case 2:
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_TWO);
                        break;
                    }
                case 3:
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_THREE);
                        break;
                    }
                case 4:
                    {
                        break;
                    }
                case 5:
                    {
                        break;
                    }
            }
        }
		
       // The popup is drawn last in the pass, so it sits on top of the background. Once the flag
       // is set, the prompt's buttons are skipped.
       if(showppopupflag)
        {
                PopUp_Insufficient_Coins_Quick_Challenges();
        }
	}

    /// <summary>
    /// This resets gui.isBackKeyPressed on every pass it draws. Its OK button opens the store and
    /// clears showppopupflag, so the next visit to the buy prompt starts without the popup.
    /// </summary>
    void PopUp_Insufficient_Coins_Quick_Challenges()
    {
        gui.isBackKeyPressed = false;

        // A full 960 by 670 panel covers the whole prompt behind the message.
        gui.DrawTexture(0f, 0f, 960f, 670f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);

		gui.Label(355f, 270f, 600f, 150f, "  Insufficient coins !\n\nBuy or Win more Coins ! ", 26, Color.white);

	    if(gui.Button(400f, 370f, 151f, 69f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false,null,string.Empty)) 
        {
		   GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		   showppopupflag=false;
        }
    }

	/// <summary>
	/// The credits sit in an inner group 1240 tall, clipped by an outer group 371 tall. The inner
	/// group's top is placed at Yposition, which drops by one on each pass, so the text scrolls
	/// upward at one unit per GUI pass.
	/// </summary>
	void AboutUs ()
	{
		gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);

		gui.DrawTexture(67f, 52f, 825f, 546f, IMAGE_TYPE.TEX_HELP_ABOUTUS_BG);

		gui.BeginGroup(92f, 169f, 765f, 371f, string.Empty);
		
			// Yposition-- is a post-decrement, so the group is drawn at the current value and then
			// moved up one for the next pass.
			gui.BeginGroup(0,Yposition--  , 765f, 1240f, string.Empty);

			gui.DrawTexture(305f, 30f, 165f, 63f, IMAGE_TYPE.TEX_X_GAME_LOGO);

            // The role headings share one label padded with blank lines. The name labels below use
            // fixed y values that line up with those gaps, so changing the font size or the
            // newline counts here misaligns the names.
            gui.Label(0f, 85f, 775f, 1045f, "\n\nExecutive Producer\n\n\nProducer\n\n\nProject Manager\n\n\nDeveloper\n\n\n\n\n\n\n\n\n\n\nQA Team\n\n\n\n\n\nDeveloped by", 24, myBlueColor, TextAnchor.UpperCenter);
			gui.Label(0f, 85f, 765f, 1000f, "\n\n\n\nAlex Carter", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 235f, 765f, 1000f, "Jamie Lee", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 310f, 765f, 1000f, "Sam Taylor", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 385f, 765f, 1000f, "Chris Morgan", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 415f, 765f, 1000f, "Robin Reed", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 445f, 765f, 1000f, "Jordan Blake", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 475f, 765f, 1000f, "Casey Moore", 20, Color.white, TextAnchor.UpperCenter);
			
            gui.Label(0f, 505f, 765f, 1000f, "Riley Hayes", 20, Color.white, TextAnchor.UpperCenter);

            gui.Label(0f, 540f, 765f, 1000f, "Dana Price", 20, Color.white, TextAnchor.UpperCenter);
			
            gui.Label(0f, 575f, 765f, 1000f, "Avery Quinn", 20, Color.white, TextAnchor.UpperCenter);

			gui.Label(0f, 655f, 765f, 1000f, "Sam Taylor", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 685f, 765f, 1000f, "Drew Parker", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 715f, 765f, 1000f, "Kelly Foster", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 790f, 775f, 1000f, "Evtetro Technologies", 20, Color.white, TextAnchor.UpperCenter);
			
			gui.Label(0f, 805f, 775f, 1000f, "www.evtetrotechnologies.example", 24, myGrayColor, TextAnchor.UpperCenter);

			gui.EndGroup();

		gui.EndGroup();

		// Back resets Yposition to 350 so the next visit starts the credits from the same low
		// position.
		if(gui.Button(58f, 564f, 163f, 68f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false,null,string.Empty)) 
		{
			Yposition = 350;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		
		// The scroll wraps once Yposition goes below -850. Starting from 350 this takes 1201
		// passes: after pass k the value is 350 − k, and it first drops below -850 at k = 1201.
		if(Yposition < -850)	
		{
			Yposition = 350;
		}
	}
	
	/// <summary>
	/// helpCount selects the page across passes: 0 is the menu, 1 batting, 2 bowling and 3 the
	/// fun-mode page. In fun mode it is forced to 3 on every pass, so the other pages cannot be
	/// reached.
	/// </summary>
	public void help()
	{
        gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);
		// The back-key flag is cleared on every help pass.
		gui.isBackKeyPressed = false;

		if (isFunMode)
		{
			helpCount = 3;	
		}
		
		switch (helpCount) 
		{
			case 0: 
			{
                gui.DrawTexture(0f, 0f, 960f, 533f, IMAGE_TYPE.TEX_GUIDE_1);

                // Choosing batting moves to page 1 and creates the ImageDisplay prefab, with 8
                // screens indexed 0 to 7.
                if (gui.Button (112f, 179f, 240f, 265f, IMAGE_TYPE.BTN_HELP_BAT_NORMAL, IMAGE_TYPE.BTN_HELP_BAT_ACTIVE, false,null,string.Empty)) // batting
				{
					helpCount = 1;
					
					// instantiating of gameobject image display...
					Instantiate(Resources.Load("Prefabs/ImageDisplay") as GameObject);
					ImageDisplay.SharedInstance.totalScreens = 8;		// number of batting help screens..
					SwipeControl1.SharedInstance.maxValue = 7;		// maximum value to index the images.
				}
				
                if (gui.Button (613f, 199f, 244f, 246f, IMAGE_TYPE.BTN_HELP_BOWL_NORMAL, IMAGE_TYPE.BTN_HELP_BOWL_ACTIVE, false,null,string.Empty)) // bowling
				{
					// Choosing bowling moves to page 2, creates the prefab, and sets the swipe
					// position to 0 so the images start at the first of 5 screens, indexed 0 to 4.
					helpCount = 2;
					
					Instantiate(Resources.Load("Prefabs/ImageDisplay") as GameObject);
					SwipeControl1.SharedInstance.currentValue = 0;
					ImageDisplay.SharedInstance.totalScreens = 5;		// number of bowling help screens..
					SwipeControl1.SharedInstance.maxValue = 4;		// maximum value to index the images.
				}
				
                // Closing resets the page to 0 and destroys the prefab by the name Unity gives an
                // instantiated clone, "ImageDisplay(Clone)".
                if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE, false,null,string.Empty)) // close button
				{
					helpCount = 0;
					
					Destroy(GameObject.Find ("ImageDisplay(Clone)"));
					
					// A live InGamecontroller means help was opened from a match. setTimeScale(1f)
					// runs, and the state goes back to previousState, or to INGAME if
					// previousState is HELP, so help does not reopen itself. Only the first set
					// tutorial flag is cleared, checked in the order bowling, batting, fun mode.
					if (InGamecontroller.SharedInstance != null)
					{
						setTimeScale(1f);

                    if (GameStates.previousState == GAME_STATE.HELP)
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                    }
                    else
                    {
                        GameStates.SetCurrent_State_TO(GameStates.previousState);
                    }

						if (InGamecontroller.SharedInstance.showBowlingTutorial)
						{
							InGamecontroller.SharedInstance.showBowlingTutorial = false;
						}
						else if (InGamecontroller.SharedInstance.showBattingtutorial)
						{
							InGamecontroller.SharedInstance.showBattingtutorial = false;
						}
						else if (InGamecontroller.SharedInstance.showFunModeTutorial)
						{
							InGamecontroller.SharedInstance.showFunModeTutorial = false;
						}
					}
					else
					{
						// With no match controller, closing always returns to the main menu.
						GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
					}
				}
				
				break;
			}
			
			case 1: // batting
			{
				// Closing pages 1 and 2 goes straight to previousState, with no HELP check as on
				// page 0. Their own Back button, which is drawn only outside a match, returns to
				// page 0 instead.
				battingTutorial();
				if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE, false,null,string.Empty)) // close button
				{
					helpCount = 0;
					
					Destroy(GameObject.Find ("ImageDisplay(Clone)"));
					
					if (InGamecontroller.SharedInstance != null)
					{
						setTimeScale(1f);
						GameStates.SetCurrent_State_TO (GameStates.previousState);

						if (InGamecontroller.SharedInstance.showBowlingTutorial)
						{
							InGamecontroller.SharedInstance.showBowlingTutorial = false;
						}
						else if (InGamecontroller.SharedInstance.showBattingtutorial)
						{
							InGamecontroller.SharedInstance.showBattingtutorial = false;
						}
						else if (InGamecontroller.SharedInstance.showFunModeTutorial)
						{
							InGamecontroller.SharedInstance.showFunModeTutorial = false;
						}
					}
					else
					{
						GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
					}
				}
				
				break;
			}
			
			case 2: // bowling
			{
				bowlingTutorial();
				if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE, false,null,string.Empty)) // close button
				{
					helpCount = 0;
					
					Destroy(GameObject.Find ("ImageDisplay(Clone)"));
					
					if (InGamecontroller.SharedInstance != null)
					{	
						setTimeScale(1f);
						GameStates.SetCurrent_State_TO(GameStates.previousState);

						if (InGamecontroller.SharedInstance.showBowlingTutorial)
						{
							InGamecontroller.SharedInstance.showBowlingTutorial = false;
						}
						else if (InGamecontroller.SharedInstance.showBattingtutorial)
						{
							InGamecontroller.SharedInstance.showBattingtutorial = false;
						}
						else if (InGamecontroller.SharedInstance.showFunModeTutorial)
						{
							InGamecontroller.SharedInstance.showFunModeTutorial = false;
						}
					}
					else
					{
						GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
					}
				}
				
				break;
			}
			// case 3 is "fun mode tutorial also known as hit and play"
			case 3: 
			{
				// Closing the fun-mode page only changes the state. helpCount stays 3, so the next
				// call of help draws this page again.
				funModeTutorial();

				if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE, false,null,string.Empty)) // close button
				{
					// this button is taking user to previousState of the game.
					GameStates.SetCurrent_State_TO(GameStates.previousState);
				}
				
				break;
			}
		}
	}
	
	/// <summary>
	/// The bowling tab is drawn as active and the batting tab as normal, over the same guide
	/// texture used by the batting page. Back appears only when no match controller exists, so
	/// during a match the page can only be left through the close button in help.
	/// </summary>
	void bowlingTutorial()
	{
		gui.DrawTexture(735f, 27f, 80f, 79f, IMAGE_TYPE.TEX_HELP_BATTING_NORMAL);

		gui.DrawTexture(862f, 27f, 70f, 81f, IMAGE_TYPE.TEX_HELP_BOWLING_ACTIVE);

		gui.DrawTexture(0f, 55, 960f, 509f, IMAGE_TYPE.TEX_GUIDE_2);

		if (InGamecontroller.SharedInstance == null  && gui.Button(18f, 578f, 130f, 43f, IMAGE_TYPE.BTN_BACK_HELP_NORMAL,IMAGE_TYPE.BTN_BACK_HELP_ACTIVE, false,null,string.Empty))
	    { 
		    Destroy(GameObject.Find ("ImageDisplay(Clone)"));
			helpCount = 0;
	    }
	}
	
	/// <summary>
	/// This mirrors bowlingTutorial with the batting tab active. Its Back also destroys the prefab
	/// clone and returns to the help menu page.
	/// </summary>
	void battingTutorial()
	{
		gui.DrawTexture(735f, 27f, 80f, 79f, IMAGE_TYPE.TEX_HELP_BATTING_ACTIVE);

		gui.DrawTexture(862f, 27f, 70f, 81f, IMAGE_TYPE.TEX_HELP_BOWLING_NORMAL);

		gui.DrawTexture(0f, 55, 960f, 509f, IMAGE_TYPE.TEX_GUIDE_2);

   		if (InGamecontroller.SharedInstance == null  && gui.Button(18f, 578f, 130f, 43f, IMAGE_TYPE.BTN_BACK_HELP_NORMAL,IMAGE_TYPE.BTN_BACK_HELP_ACTIVE, false,null,string.Empty))
    	{ 
	    	Destroy(GameObject.Find ("ImageDisplay(Clone)"));
			helpCount = 0;
    	}
	}
	
	/// <summary>
	/// This draws only the fun-mode background and guide image. The close button is handled by
	/// help.
	/// </summary>
	void funModeTutorial()
	{
		gui.DrawTexture(74f, 48f, 814f, 508f, IMAGE_TYPE.TEXT_HITPLAY_BG);

		gui.DrawTexture(160f, 95f, 670f, 386f, IMAGE_TYPE.TEX_GUIDE_10);
	}
	
	/// <summary>
	/// This draws the shared background and a Back button that returns to the main menu.
	/// </summary>
	void GameCenter()
	{
		gui.DrawTexture(0f, 0f, Constants.customWidth, Constants.customHeight, IMAGE_TYPE.TEX_COMMON_BG);

		if(gui.Button(113f, 530f, 163f, 68f, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false,null,string.Empty)) 
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}
}
