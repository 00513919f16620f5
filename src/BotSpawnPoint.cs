using System;
using UnityEngine;
using System.Collections.Generic;

public class BotSpawnPoint : MonoBehaviour
{

    /// <summary>
    /// Shared by all spawn points; allBots counts against it.
    /// </summary>
    public static int maxBotsInScene = 10;

    [Header("Основные параметры")] public float maxInstanceDistance = 180f;
    public float minInstanceDistance = 70f;
    public float timer = 3f;
    public int randomInstancePercent = 50;
    public int maxBotsInSpawnPoint = 4;


    [Header("Списки префабов ботов")]
    public GameObject[] botAnimals;
    public int[] p; //вероятности спавна ботов
    
    [Header("Список ботов текущей точки")]
    public List<GameObject> bots;
    
    //Список всех ботов 
    public static List<GameObject> allBots;


    private Transform playerTransform; //ссылка на Transform игрока

    private float distance; 
    private float minDistance; //Dist and min distance
    private float elapsedTime; //таймер
    private GameObject newBot;
    private int rnd; //переменные для работы со спавном в материках
    
    
    
	void Start ()
	{
	    //Недобаланс, в panel есть мешридер который нусжен только для создания префабов


        Destroy(GetComponent<MeshRenderer>());
        Destroy(GetComponent<MeshFilter>());

	    playerTransform = GameController.Instance.playerTransform;

        bots = new List<GameObject>();
        allBots = new List<GameObject>();

        // A random start offset spreads the points' rolls apart. With timer 3, the first roll
        // comes 3 to 6 s after start.
        elapsedTime = UnityEngine.Random.Range(-3f, timer - 3f);
    }//Start 

	
	
	
	void Update ()
	{
	    elapsedTime += Time.deltaTime;

	    if (elapsedTime > timer)
	    {
	        elapsedTime = 0f;

	        //Рандом на появление ботов на точке
	        rnd = UnityEngine.Random.Range(1, 100);
	        if (rnd <= randomInstancePercent)
	        {
                CreateBot();
	        }
	    }
	}//Update





    //Создание ботов. 
    private void CreateBot()
    {
        // Drops destroyed bots from both lists before the limit checks.
        allBots.RemoveAll(bot => bot == null);
        bots.RemoveAll(bot => bot == null);

        if (allBots.Count >= maxBotsInScene)
            return;

        if (bots.Count >= maxBotsInSpawnPoint)
            return;



        //Расстояние до игрока
        distance = (playerTransform.position - transform.position).sqrMagnitude;

        //Спавн ботов в радиусе действия игрока, в пределах карты
        
        if (minInstanceDistance * minInstanceDistance >= distance 
            | distance >= maxInstanceDistance * maxInstanceDistance)
            return;


        //Обнуление минимальной дистанции между ботами
        minDistance = 9999999f; 
        for (int i = 0; i < bots.Count; i++)
        {
            //Определение дистанции между ботами
            if (bots[i] != null)
            {
                distance = (bots[i].transform.position - transform.position).sqrMagnitude;

                if (0.001f < distance && distance < minDistance)
                {
                    minDistance = distance;
                }

            }
            else
            {
                bots.RemoveAt(i--);
            }
        }

        //Проверка минимальной дистанции до других ботов точки
        if (minDistance <= 8f)
            return;

        // Weighted pick. p must match botAnimals in length and add up to 100, so the loop breaks
        // before botId reaches p.Length. Example: p = {70, 30} gives index 0 for rolls 0 to 69 and
        // index 1 for 70 to 99.
        int botRoll = UnityEngine.Random.Range(0, 100); //Переменная для выбора типа бота исходя из вероятностей spawnP
        int sum = 0; //сумма вероятностей

        int botId = 0;
        for (botId = 0; botId < p.Length; botId++)
        {
            sum += p[botId];

            //Если выбрано случайно число(из 100), оно записывается в id спавна
            if (botRoll < sum)
                break;
        }

        newBot = Instantiate(
            original: botAnimals[botId],
            position: transform.position + new Vector3(0f, 1f, 0f),
            rotation: Quaternion.Euler(
                new Vector3(0f, 0f, UnityEngine.Random.Range(0, 359))
            )
        );

        newBot.transform.SetParent(transform);

        bots.Add(newBot);
        allBots.Add(newBot);

        foreach (var bot in bots)
        {
            if (bot == null)
            {
                allBots.Remove(bot);
            }
        }

    } //CreteBot


}
