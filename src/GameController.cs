using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-wide hub reached through Instance, which finds the object on first access.
/// </summary>
public class GameController : MonoBehaviour
{

    //Экземпляр класса 
    private static GameController _instance;

    //Игровые состояния 
    public enum GameState
    {
        Play,
        Pause,
        Win,
        Lose,
        Tutorial
    }

    //Текущее состояние игры
    [HideInInspector] public GameState gameState;

    [Header("References")]
    public Transform playerTransform;
    public PlayerData playerData;

    //Ссылки на интерфейс UI
    [Header("References/UI")]
    public GameObject screenGame;
    public GameObject screenPause;
    public GameObject screenLose;
    public MarketWindow marketWindow;
    public GameObject cooldown;
    public GameObject cooldownArrow;

    public Transform resourceIconContainer;
    public GameObject joy;
    public Image joystickImage;

    //Аудиофоны
    [Header("References/Sounds")]
    public AudioSource soundAmbient;
    public AudioSource soundBattle;
    public AudioSource soundMenu;

    public AudioSource soundWood;
    public AudioSource soundStone;

    //Префабы для создания
    [Header("References/Prefabs")]
    public GameObject resourceIcon;
    public GameObject resourceItem;
    public GameObject soundClip;





    //Доступ к классу GameController из всех остальных
    public static GameController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameController>();
            }
            return _instance;
        }
    }




    private void Start()
    {
        //Включение геймплея 
        SetPause(false);
        InventoryBackpack.Instance.AddItem(ItemType.Knife, 1, true);

        //Показ рекламы после рестарта уровня
        if (PlayerPrefs.HasKey("showAds"))
        {
            GBNHZshow.Instance.Show(PlayerPrefs.GetString("showAds"));
            PlayerPrefs.DeleteKey("showAds");

        }

    }//Start


    //Таймер сбора ресурса
    public IEnumerator WorkAnimation(UnityAction onEnd, float workTime)
    {
        //Переключение интерфейса в режим работы
        cooldown.SetActive(true);
        cooldownArrow.SetActive(true);
        // The world runs at 1% speed; the waits below use real time, so the animation still lasts
        // workTime.
        Time.timeScale = 0.01f; //Заморозка игры

        //Анимация сбора ресурса
        print("workStart");

        RectTransform arrowTransform = cooldownArrow.GetComponent<RectTransform>();


        //Вращение стрелки
        int totalSteps = 50;
        for (int i = 0; i < totalSteps; i++)
        {
            // Example: workTime 1 gives 50 steps of 0.02 s, turning the arrow 7.2° each.
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(workTime / totalSteps));
            arrowTransform.rotation = Quaternion.Euler(0f, 0f, -i*360f/totalSteps);
        }

        print("workEnd");

        //Анимация завершена
        //Возвращение состояния геймплея и изменение внешнего вида UI
        cooldown.SetActive(false);
        cooldownArrow.SetActive(false);
        // Time scale returns to 1 whatever it was before the animation.
        Time.timeScale = 1f; //Возвращение состояния времени в игре

        //Вызов окна CraftWindow в котором было инициализовано окно работы
        onEnd();
        
    } //WorkAnimation(Работа в окне CraftWindow)






    //Создание иконки итема
    public void CreateIcon(ResourceItem it)
    {
        ResourceIcon icon = Instantiate(resourceIcon, resourceIconContainer).GetComponent<ResourceIcon>();
        icon.transform.localScale = Vector3.one;
        // The icon starts off-screen at x = -2000.
        icon.transform.localPosition = new Vector3(-2000f, 0f, -10f);

        icon.item = it;
        // The item and its icon reference each other.
        it.icon = icon;
    }//CreateIcon




    //Изменение состояния Паузы и всех звуков
    public void SetPause (bool on)
    {
        if (on)
        {
            //Остановка игрового времени
            Time.timeScale = 0f;
            gameState = GameState.Pause;


            HideJOY();

            // Both game tracks stop while the menu music plays. On resume both restart, and
            // BattleSoundController volumes decide which is heard.
            soundMenu.Play();
            soundAmbient.Stop();
            soundBattle.Stop();
            
        }
        else
        {
            //Возобновление игрового времени
            Time.timeScale = 1f;
            gameState = GameState.Play;

            ShowJOY();

            soundMenu.Stop();
            soundAmbient.Play();
            soundBattle.Play();
        }
    }//SetPause




    //Анимация джойстика(видимость/невидимость)
    public void HideJOY()
    {
        joy.GetComponent<Canvas>().enabled = false;
        joystickImage.enabled = false;
    }
    public void ShowJOY()
    {
        joy.GetComponent<Canvas>().enabled = true;
        joystickImage.enabled = true;
    }




    //Победа в игре
    public void Win()
    {
        //Полноэкранная реклама о победе
        GBNHZshow.Instance.Show("win");
    }//Win



    //Поражение в игре
    public void Lose()
    {
        // The ad is requested before gameplay pauses and the lose screen opens.
        GBNHZshow.Instance.Show("lose");
        LANRIDORFlurry.Instance.pSetEventStr("Lose Level 1");

        //Остановка геймплея
        SetPause(true);

        //Изменения состояния сцены
        screenGame.SetActive(false);
        screenLose.SetActive(true); 
    }//Lose




    //Переключение сцен по нажатию на кнопку
    public void GotoScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }//GotoScene




    //Начисление монет игроку
    public void GimmeMoney(int money)
    {
    	// Coins are kept in playerData.scores.
    	playerData.scores += money;
    	marketWindow.UpdateWindow();
    }//GimmeMoney



    //Возродить игрока после смерти
    public void RecurrectPlayer()
    {
    	// A revive refills health and fullness to their maximums, then resumes play.
    	playerData.healthCurrent = playerData.healthMax;
        playerData.fullnessCurrent = playerData.fullnessMax;

        screenLose.SetActive(false);
        screenGame.SetActive(true);
        SetPause(false);
        LANRIDORFlurry.Instance.pSetEventStr("Use Ressurection");
    }//RecurrectPlayer




    //Сброс уровня после смерти игрока
    public void ReplayAfterLose()
    {
        // GameController.Start reads this key after the scene reloads.
        PlayerPrefs.SetString("showAds", "missiontrigger1");

        GotoScene("game");
    }//ReplayAfterLose
}
