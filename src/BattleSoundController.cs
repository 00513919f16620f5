/*
 * Crossfades ambient and battle music by time since the player's last hit: battle only for 15 s, a
 * linear swap over the next 4 s, then ambient only. Volumes read in Start are the ceilings each
 * track returns to.
 */
using UnityEngine;

public class BattleSoundController : MonoBehaviour {

    //Обращение к данным игрока
    private PlayerData pd;

    //Ссылки на музыку
    private AudioSource ambientMusic;
    private AudioSource battleMusic;

    //Переменные громкости и пауз
    private const float BATTLE_TIME = 15f;
    private const float CHANGING_TIME = 4f;
    private float defaultAmbientVolume;
    private float defaultBattleVolume;



	void Start () {
        pd = GameController.Instance.playerData;

        ambientMusic = GameController.Instance.soundAmbient;
        battleMusic = GameController.Instance.soundBattle;


        defaultAmbientVolume = ambientMusic.volume;
        defaultBattleVolume = battleMusic.volume;
	}//Start




	void Update () {

        float delta = Time.time - pd.lastHitTime;

        if (delta < BATTLE_TIME)
        {
            battleMusic.volume = defaultBattleVolume;
            ambientMusic.volume = 0;
        }
        else if (delta < (BATTLE_TIME + CHANGING_TIME))
        {
            // At 17 s after a hit, timeIntoFade is 2, so both tracks play at half of their
            // starting volume.
            float timeIntoFade = delta - BATTLE_TIME;

            ambientMusic.volume = timeIntoFade / CHANGING_TIME * defaultAmbientVolume;
            battleMusic.volume = (1 - timeIntoFade / CHANGING_TIME) * defaultBattleVolume;
        }
        else
        {
            ambientMusic.volume = defaultAmbientVolume;
            battleMusic.volume = 0;
        }

	}//Update
}
