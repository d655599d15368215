using UnityEngine;
using System.Collections;
using System.Linq;

public class ScoreAttack : MonoBehaviour
{
  //Private

  public static int _scoreAttack;
  public static ScoreAttack instance;
  [SerializeField] float _levelLength;

  //Public
  //******************
  //OBSTACLES
  //******************

  [Header("OBSTACLES")]
  public Obstacles[] allObstacles;
  public Obstacles[] obstaclesArea1;         //They have the player configurations (distance between ground
  public Obstacles[] obstaclesArea2;         //obstacles, time between obstacles is spawned, rate of instantiation, etc...)
  public Obstacles[] obstaclesArea3;
  public Obstacles[] obstaclesArea4;
  public Obstacles[] obstaclesArea5;

  //******************
  //ENEMIES
  //******************
  [Header("ENEMIES")]
  public Obstacles[] allEnemies;
  public Obstacles[] enemiesArea1;            //They have the player configurations (diistance between ground
  public Obstacles[] enemiesArea2;            //obstacles, time between enemies is spawned, rate of instantiation, etc...)
  public Obstacles[] enemiesArea3;
  public Obstacles[] enemiesArea4;
  public Obstacles[] enemiesArea5;
  

  //******************
  //HEATH REGEN
  //******************
  [Header("HEATH REGEN")]
  public GameObject heathRegen;
 

  //******************
  //LUA
  //******************
  [Header("LUA")]
  public GameObject[] lua;

  public GameObject[] backgrounds;

  public GameObject target;               //target of the obstacle (the one who will receive them.)
  public GameObject obstacles;

  int currentArea;
  int currentTime;

  [Header("CURVE")]
  public AnimationCurve difficultyCurve;

  [Header("DIFFICULT VALUE")]
  public static float _difficultyPercentage;
  public float _difficultyBaseValue;
  public float _difficultyFactor;
     
  //*******************************
  //Privates
  //******************************* 

  CountDownTimer _timerChangeArea = new CountDownTimer();
  float timeChangeArea = 25f;
  float maxDesity = 15f;  // Max distance beteween obstacles
  float minDesity = 10f;   // Min distance beteween obstacles
  int sumWeightsObstacle;         // Usado no sorteio para os weights - factor de carga    
  float position;                 // Distance of player from start
  float enemyPosition;           // Slightly altered to the ennemy don't spawn exactly with the position , and time is height
  float healthPosition;
  float luaPosition;
  int obstacleSpawnCount;			// Contagem para spawn das novas barreiras
  float startPosition = 5;          // Used to spawn the first rock
  int minCount = 5;
  CountDownTimer _timer = new CountDownTimer();
  private float timeToGiveScore = 2; //  2 Segundos
  public static int difficultyLevel = 1;        // use for all difficulty purposes

  void Awake(){
    instance = this;
  }

  void Start()
  {
    position = 0;
    enemyPosition = 0;
    obstacleSpawnCount = 0;
    _scoreAttack = 0;
    _timer.Start(timeToGiveScore);
    currentArea = 1;
    currentTime = 1;
    allObstacles = obstaclesArea1;
    allEnemies = enemiesArea1;
    _timerChangeArea.Start(timeChangeArea);
  }

  //
  //Area Selection
  //
  //  ************************************************************************************************
  //  *********** Essa função seleciona o array de cenarios a se usado  ******************************
  //  ************************************************************************************************
  // Ela é usada lá no Update atraves do currentTime e do currentArea;
  // Tudo ao redor é setado dinamicamente;
  Obstacles[] currentAreaObstacles(int area){

    if ( area == 1){
      SoundManager.Instance.PlayBackgroundSound("Area1");
      return obstaclesArea1;

    }
    else if ( area == 2)
    {
      SoundManager.Instance.PlayBackgroundSound("Area2");
      return obstaclesArea2;
    }
    else if (area == 3){
      SoundManager.Instance.PlayBackgroundSound("Area3");
      return obstaclesArea3;
    } 
      
    else if (area == 4) {
      SoundManager.Instance.PlayBackgroundSound("Area4");
      return obstaclesArea4;
    }
      
    else if (area == 5){
      SoundManager.Instance.PlayBackgroundSound("Area5");
      return obstaclesArea5;
    }
      

    // Any area outside 1 to 5 falls back to the area 2 obstacles without changing the music.
    return obstaclesArea2;
  }

  //  ************************************************************************************************
  //  *********** Essa função seleciona o array de já cenarios a se usado  ***************************
  //  ************************************************************************************************
  // Ela é usada lá no Update atraves do currentTime e do currentArea;
  // Tudo ao redor é setado dinamicamente;
  Obstacles[] currentAreaEnemies(int area){

    if ( area == 1){
      return enemiesArea1;
    }
    else if ( area == 2)
    {
      return enemiesArea2;
    }
    else if (area == 3){
      return enemiesArea3;
    } 
      
    else if (area == 4) {
      return enemiesArea4;
    }
      
    else if (area == 5){
      return enemiesArea5;
    }

    return enemiesArea1;
  }

  //  ************************************************************************************************
  //  *********** Essa função seleciona o BackGround á se usado, de acordo com o Timer ***************
  //  ************************************************************************************************
  // Ela é usada lá no Update sempre que termina os 3 timers;
  // Tudo ao redor é setado dinamicamente;
  void setBackground(int area, int time){
    // Three backgrounds per area, starting at index 1: area 2, time 3 gives 3 + 3 = 6.
    int currentBackground = time + ((area-1) * 3);

    if(area <= 5){
     // Index 0 is never touched, so it keeps whatever active state it has.
     for (int i = 1; i < backgrounds.Length; i++)
     {
       if(i == currentBackground)
       {
         backgrounds[i].SetActive(true);
       }
       else
       {
         backgrounds[i].SetActive(false);
       } 
     }
      
    }
}
  //  ************************************************************************************************
  //  *********************************** ChangeBackground  ******************************************
  //  ************************************************************************************************
  // Essa função controla a troca de cenarios, ela é chamada sempre que se inicia um novo timeArea
  IEnumerator ChangeBackground(){
    
    // Obstacle and enemy sets change at once; background and ground damage follow after 0.4
    // seconds, during the fade.
    ChangeAlpha.instance.Play();
    ClearOldObstacles();
    SoundManager.Instance.PauseBackgroundSound(true);
    allObstacles = currentAreaObstacles(currentArea);
    allEnemies = currentAreaEnemies(currentArea);

    yield return new WaitForSeconds(.4f);
    setBackground(currentArea,currentTime);
    setGroundDamge(currentArea);
  }

  void KeepTheObstaclesListClean(){
    int objectsToKeep = 10;
    if(target.transform.childCount > objectsToKeep){
      // The bound shrinks as destroyed children still count until frame end, so this removes the
      // oldest children beyond the newest ten.
      for(int i = 0; i < target.transform.childCount - objectsToKeep; i++){
          Destroy(target.transform.GetChild(i).gameObject);
        }
    }
    
  }
  

  //
  //Update
  //
  //  ************************************************************************************************
  //  ************************************** UPDATE  *************************************************
  //  ************************************************************************************************
  void Update(){
    PlayerController _player = PlayerController.instance;
    
    if(!Game._isPause)
    {
      //balisa para o tempo para spawn do obj
      if(_timerChangeArea.isZero)
      {
        
        // Every 25 seconds time advances; after three steps the area advances, and after area 5 it
        // wraps to area 1.
        _timerChangeArea.Restart(timeChangeArea);
        currentTime++;
        KeepTheObstaclesListClean();
        
        //Clear
        //Mudo, realizo a transicao
        if (currentTime == 4){
          currentTime = 1;
          currentArea++;
         
          if (currentArea <= 5)
          {
            float tempPosition = 0;
            StartCoroutine("ChangeBackground");
            
          }
          else
          {
            currentArea = 1;
            StartCoroutine("ChangeBackground");
          }
        }
        else{
          StartCoroutine("ChangeBackground");
        }
      }
        //  ************************************************************************************************ 
        //  ********************************* PARTE DO SCORE ***********************************************
        //  ***********************************************************************************************   

  
      // A posição da câmera é diferente da posição do player.
      // A câmera começa em [0;0] e o player em [-4;3]
      // Por isso a somatória com o Start Position.
      // No Start Position, eu carrego exatamente a diferença entre o Player e a câmera, mais para direita
      // O player começa mais a direita, enquanto a câmera anda mais para esquerda,
      // Assim, uma maior diferença é acumulada.
      if(_player != null)
      {

        // Computed but not stored anywhere.
        float playerPosition = startPosition + position - _player.transform.position.x;
      }
      
        //  ******** INICIALIZADOR DO TIMER DE DIFICULDADE da ScoreAttack **************
      if(_timer.isZero){
        _timer.Restart(timeToGiveScore);
      }
      
      //  ************************************************************************************************ 
      //  ************************************************************************************************
    }
  }
  //  ************************************************************************************************
  // *************** FUNÇÃO POSITION PERCENT PERCENT PARA OBSTACULOS ***********************************
  //  ************************************************************************************************
  public float percent { 
  	get { 
    	Debug.Log("percent:  " + Mathf.Clamp01(position / _levelLength));
  		// Progress fraction clamped to 0 to 1; with a level length of zero the division is not
  		// finite and the clamp decides the result.
  		return Mathf.Clamp01( position / _levelLength); } 
  }

  //CreateObstacle  
  public void SpawnObstacle(){
  }

  public void SpawnEnemyObstacle(){
    Debug.Log("SpawnEnemyObstacle(): and area: " + currentArea);
  } 
  public void SpawnHealthRegenCloud() {
    Debug.Log("SpawnHealthRegenCloud(): and area: " + currentArea);
  }
  
  public void SpawnLuaRegenCloud() {
    Debug.Log("SpawnLuaRegenCloud(): and area: " + currentArea);
  }

  /// <summary>
  /// Higher areas narrow the distance range between obstacles, from 10 to 15 down to 4.5 to 7.
  /// </summary>
  void setDensity(int indexArea){
    if (indexArea == 1){
      /* Change the damege of the ground */
      Ground.damage = 25f;
      maxDesity = 15f;
      minDesity = 10f;
    }

    if (indexArea == 2){
      /* Change the damege of the ground */
      Ground.damage = 25f;
      maxDesity = 13f;
      minDesity = 9f;
    }

    if (indexArea == 3){
      /* Change the damege of the ground */
      Ground.damage = 25f;
      maxDesity = 11f;
      minDesity = 7.5f;
    }

    if (indexArea == 4){
      Ground.damage = 25f;
      /* Change the damege of the ground */
      maxDesity = 9f;
      minDesity = 6f;
    }

    if (indexArea == 5){
      Ground.damage = 25f;
      /* Change the damege of the ground */
      maxDesity = 7f;
      minDesity = 4.5f;
    }
  }  

  void setGroundDamge(int indexArea){
    if (indexArea == 1){
      Ground.damage = 25f;
    }

    if (indexArea == 2){
      Ground.damage = 25f;
    }

    if (indexArea == 3){
      Ground.damage = 25f;
    }

    if (indexArea == 4){
      Ground.damage = 25f;
    }

    if (indexArea == 5){
      Ground.damage = 25f;
    }
  } 

  void ClearOldObstacles()
  { 
    // Destroy takes effect at frame end, so iterating children while destroying them is allowed
    // here.
    foreach (Transform child in obstacles.transform) {
       Destroy(child.gameObject);
    }
  }

  public void RestartTimers()
  {
    // Timers restart only in score mode.
    if(PlayerController.isScoreAttack)
    {
      BackToZero();
      Debug.Log("Score Attack Timers Restarted");
    }
  }
  //It's a method so that the ship can come and say: "Hey, guys this meteor got me!"
  private void BackToZero(){
    _timer.Start(timeToGiveScore);
    _timerChangeArea.Start(timeChangeArea);
    
  }
}
