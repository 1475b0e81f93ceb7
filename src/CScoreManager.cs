/*
 * Keeps coin totals for four players, addressed by 1-based player numbers, and reports the sum and
 * the leader's 0-based index.
 */
using UnityEngine;

public class CScoreManager : MonoBehaviour 
{
    private int[] scoreArray = new int[4];
    

	// Update
	void Update ()
    {
	
        

	}	

    //player is the player who scored
    //coins is the number of coins scored
    public void SetScore(int player ,int coins)
    {
        // Adds to the total rather than replacing it; valid player numbers are 1 to 4.
        scoreArray[player-1] += coins;
        Debug.Log(player);
    }
    public int GetScore(int player)
    {
        
        return scoreArray[player-1];

    }
    public void ResetScore()
    {
        for(int i =0; i < scoreArray.Length; i++)
        {
            
            scoreArray[i] = 0;
            
        }
    }
    public int GetGlobalScore()
    {
        int score=0;
        for (int i = 0; i < scoreArray.Length; i++)
        {

            score += scoreArray[i];

        }
        return score;
    }

    //returns the player with highest score
    public int GetHighestPlayer()
    {
               
        int player = 0;
        int bestScore = 0;

        for(int i=0; i<scoreArray.Length; i++)
        {
            // The comparison is strict, so ties go to the lower index and all-zero scores give 0.
            // For example, scores {3,5,5,1} give 1.
            if(bestScore < scoreArray[i])
            {
                bestScore = scoreArray[i];
                player = i;
            }
        }
        return player;
    }

}
