using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Bot state machine. Calm wanders, Active chases, flees or attacks, and Dead does nothing in
/// Update.
/// </summary>
public class BotController : MonoBehaviour
{
    [Header("References")] 
    public Animator botAnimator;
    public enum BotState
    {
        Calm,
        Active,
        Dead
    }
    [HideInInspector]
    public BotState state;

    
    public enum BotAggressiveness
    {
        Flee,
        Weak,
        Calm,
        Aggressive,
        Friendly
    }
    [Header("Настройка бота")] 
    public BotAggressiveness activeType = BotAggressiveness.Aggressive;
    public int scores = 50;
    public int money = 0;
    public float walkSpeed = 1f;
    public float runSpeed = 4f;
    public float farDistance = 180f;
    public float distanceToActive = 60f;
    public float distanceToAttack = 2.2f;
    public float chanceToAttack = 100f;
    public float damage = 2f;
    public float attackTime = 1.5f;
    public bool canShoot = false;
    public bool isElite = false;

    
    [Header("Звуки бота")]
    [SerializeField]
    private SoundItem soundAttack, soundGetHit, soundDeath;
    
    [Serializable]
    private class SoundItem
    {
        public AudioClip clip;
        public float volume = 1f;
    };


    //Аудиофон 
    private AudioSource audio;

    //Player transform
    private Transform playerTransform;

    //Рассчитанное ИИ расстояние до игрока
    private float distanceToPlayer;

    //Бота использует таймер для расчета каждых 0.1 секунд
    private float timer;
    
    //Бота использует таймер для поиска случайного направления для ходьбы
    private float wanderingTime;
    
    //Случайное направление
    private Vector2 wanderingDirection;
    
    //Направление, в котором находится игрок
    private Vector2 playerDirection;

    // Activation distance without the temporary widening, kept from Start.
    private float savedDistanceToActive;
    


    void Start()
    {

        //Заполнение переменных
        playerTransform = GameController.Instance.playerTransform;
        audio = GetComponent<AudioSource>();
        savedDistanceToActive = distanceToActive;

        // ChangeState resets the timer to 0, so the first Calm frame rolls a new wander interval
        // at once.
        ChangeState (BotState.Calm);
    }




    void Update()
    {
        switch (state)
        {
            case BotState.Calm:
                //Спокойное поведение
                CalmBehavior();
                break;
            case BotState.Active:
                //Поведение при угрозе
                ActiveBehavior();
                break;

            case BotState.Dead:
                //Смерть
                break;
        }
    }





    //Изменение параметров бота исходя из полученного урона
    public void ChangeHealth(float value)
    {
        //Если бот получает урон - включаем звук получения урона
        if (value < 0)
        {
            audio.clip = soundGetHit.clip;
            audio.volume = soundGetHit.volume;
            audio.Play();
        }
        
        //Мирные боты при получении урона становятся агрессивными.
        if (activeType == BotAggressiveness.Calm)
        {
            activeType = BotAggressiveness.Aggressive;
            ChangeState(BotState.Active);
        }
        //Слабые боты при получении урона начинают убегать
        else if (activeType == BotAggressiveness.Weak)
        {
            activeType = BotAggressiveness.Flee;
            ChangeState(BotState.Active);
        }
    }




    //Бот становится мертвым в случае получения урона больше, чем у него есть Hp 
    public void Death()
    {
        // The death sound gets its own object at the bot's position and lives 1.2 times the clip
        // length, e.g. 2.4 s for a 2 s clip.
        GameObject go = Instantiate(GameController.Instance.soundClip, transform.position, Quaternion.identity);
        go.GetComponent<SoundClip>().Init(soundDeath.clip, soundDeath.volume, soundDeath.clip.length * 1.2f);
        GameController.Instance.playerData.AddExperience(scores);
        GameController.Instance.GimmeMoney(money);
        
        print(name + " death");

    }





    //Метод изменения состояния бота
    private void ChangeState(BotState newState)
    {
        //Обнуляем таймер бота
        timer = 0;
        
        //Если пользователь переходит в состояние "Активный", бот увеличивает дистанцию на время, чтобы игрок не успевал оструниться во время преследования агрессивным ботом
        if (newState == BotState.Active)
        {
            // Each entry into Active starts its own temporary widening of the activation distance.
            StartCoroutine(IncreaseDistanceToActive());
        }

        state = newState;
    }

    
    
    
    
    //Поведение бота при находящемся рядом игроке
    private void ActiveBehavior()
    {

        //Изменние направления игрока для текущего кадра
        playerDirection = (playerTransform.position - transform.position);

        //Определение расстояния до игрока
        distanceToPlayer = playerDirection.sqrMagnitude;

        //Изменение вектора направления игрока на выбранный
        playerDirection.Normalize();

        //Обнуление переменных системы ИИ
        bool flag_attack = false;
        bool flag_toCalm = false;

        //Если бот агрессивен, он атакует игрока, когда настает время для атаки
        if (activeType == BotAggressiveness.Aggressive)
        {
            flag_attack = distanceToPlayer < distanceToAttack*distanceToAttack;
            flag_toCalm = distanceToPlayer > distanceToActive*distanceToActive;
        }

        //Если бот слабый, он при угрозе убегает от игрока
        if (activeType == BotAggressiveness.Flee)
        {
            flag_attack = false; //Слабый никогда не атакует
            flag_toCalm = distanceToPlayer > distanceToActive * distanceToActive; 
            
            
            //Изменение местами вектора направления игрока, чтобы бегать
            playerDirection *= -1; 
        }


        //Уменьшаем таймер бота
        timer -= Time.deltaTime;


        //                Атака
        if (flag_attack)
        {
            //Если пользователь активен - он атакует игрока в зависимости от времени атаки
            if (timer <= 0)
            {
                Attack();
                // The bot waits attackTime seconds before the next attack and stands still while
                // in range.
                timer = attackTime;
            }


            botAnimator.SetFloat("movementSpeed", 0f);

            return;
        }



        //Переход в спокойное состояние
        if (flag_toCalm)
        {
            ChangeState(BotState.Calm);
            return;
        }



        //Движение в сторону игрока
        MoveTo(playerDirection * runSpeed, 0.5f);
    }
    
    
    


    //Поведение бота при спокойном состоянии
    private void CalmBehavior()
    {
        //Уменьшение таймера
        timer -= Time.deltaTime;

        //Ходьба в рандомном направлении
        MoveTo(wanderingDirection*walkSpeed, 0.1f);


        //если бот агрессивен
        distanceToPlayer = (playerTransform.position - transform.position).sqrMagnitude;
        bool flag_playerNear = distanceToPlayer < distanceToActive*distanceToActive;

        // Flee, Aggressive and Friendly bots wake when the player comes near. Calm and Weak ones
        // wake only through ChangeHealth.
        bool flag_asAggressive = activeType != BotAggressiveness.Calm && activeType != BotAggressiveness.Weak;

        if (flag_asAggressive)
            if (flag_playerNear) //Если игрок рядом
            {

                ChangeState(BotState.Active); //Бот переходит в состоение активности
                return;
            }

        //Если бот достиг дистанции ходьбы, он заходит в рандомную точку
        if (timer <= 0)
        {
            // The timer takes the interval rolled last time, and a new one (2 to 6 s) is rolled
            // for the next round. The first round after start therefore lasts 0 s.
            timer = wanderingTime;
            wanderingTime = UnityEngine.Random.Range(2.0f, 6.0f);

            // Roughly half the rounds pick a new direction; the rest stand still.
            if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) //Бот идет в рандомную точку с вероятностью 50%
            {
                wanderingDirection =
                    new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));

                wanderingDirection.Normalize();
            }
            else
            {
                //Бот стоит на месте с вероятностью 50%
                wanderingDirection = Vector2.zero;
            }
        }




    }//CalmBehavior



    
    
    private IEnumerator IncreaseDistanceToActive()
    {
        // distanceToPlayer is squared, hence the root. Example: a player 50 units away raises the
        // distance to 70 for 3 s.
        distanceToActive = Mathf.Sqrt(distanceToPlayer) * 1.4f;

        yield return new WaitForSeconds(3f);

        // The value saved in Start is restored after 3 s, so a second entry cannot keep the widening.
        distanceToActive = savedDistanceToActive;
    }




    //Атака игрока
    private void Attack()
    {
        //Запуск анимации атаки
        botAnimator.SetTrigger("attack");

        //Вызов нанесения урона игроку
        GameController.Instance.playerData.Hit(damage, "Enemy");

        //Послевучание анимации атаки монстра
        audio.clip = soundAttack.clip;
        audio.volume = soundAttack.volume;
        audio.Play();
    }





    //Метод движения бота в определенную сторону
    private void MoveTo (Vector2 direction, float rotationSpeed = 0.1f)
    {
        // Degrees minus 90 turn the bot's up axis toward the direction. Example: direction (0, 1)
        // gives 0°.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;

        // The bot turns and moves unless both components are within 0.01, so only a zero vector
        // leaves it in place.
        if (Mathf.Abs(direction.y) > 0.01f || Mathf.Abs(direction.x) > 0.01f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 0f, angle), rotationSpeed);
            transform.Translate(direction*Time.deltaTime, Space.World);
        }

        // Animation speed is a fraction of run speed. Example: walking at 1 with runSpeed 4 gives
        // 0.25.
        botAnimator.SetFloat("movementSpeed", direction.magnitude / runSpeed);

    }//MoveTo




}
