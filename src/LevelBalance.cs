/*
 * Stores one level's index, speed, time and score, and formats them as a rich-text line with green
 * label and yellow values.
 */
using UnityEngine;
[System.Serializable]
public class LevelBalance
{
   public  int index;
   public  float speed;
   public  int time;
   public  int score;

   public override string ToString()
   {
       return @"<color=green>Level</color> index:<color=yellow>" + index + @"</color> speed:<color=yellow>" + speed + @"</color> time:<color=yellow>" + time + @"</color> score:<color=yellow>" + score + "</color>";
   }
}
