/*
 * Scrolls a background layer each unpaused frame by speed times direction, optionally moving the
 * camera with it. When looping, it moves the leftmost child to the right end once that child is
 * behind the camera and off screen. Outside Score Attack, Start shifts the Ground layer 5 units
 * left and slows the skyline and background-object layers. In Score Attack, Ground records its
 * children's local positions on first enable and, on each enable, moves 5 units ahead of the
 * player and puts those positions back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class ScrollingBackground : MonoBehaviour
{
  public Vector2 speed = new Vector2(10, 10);
  public Vector2 direction = new Vector2(-1, 0);
  [SerializeField] private Camera camera;
  public bool isLinkedToCamera = false;
  public bool isLooping = false;
  private List<Transform> backgroundPart;
  public bool menu;
  public bool moved = false;

  private Vector3 location;
  GameObject player;

  bool ScoreAttackStarted = false;

  /// <summary>
  /// Child 0 goes to index 3 and child 3 to index 0; restoring uses the same order, so each child
  /// gets its own value back.
  /// </summary>
  private Vector3[] positionAtStart = { new Vector3(-1.35f, -1.3f, 0),
    new Vector3(10.04f,-1.3f,0),
    new Vector3(21.43f,-1.3f,0),
    new Vector3(32.82f,-1.3f,0)
  };
  void Start () {
     if (!PlayerController.isScoreAttack)
      {
        if (transform.name == "Ground"){
          location.x = transform.position.x;
          location.x = location.x - 5;

          transform.position = new Vector3(location.x, transform.position.y, transform.position.z);
        }

        if (transform.name == "SkylineObjects"){
          speed = new Vector2(0.5f, 0);
        }

        if (transform.name == "BGObjects"){
          speed = new Vector2(0.4f, 0);
        }
      }


    // Only children with a Renderer take part, sorted left to right so the first entry is the
    // leftmost part.
    if (isLooping){
      backgroundPart = new List<Transform>();

      for (int i = 0; i < transform.childCount; i++){
        Transform child = transform.GetChild(i);
        if (child.GetComponent<Renderer>() != null)
          backgroundPart.Add(child);
      }
      //sorting the list
      backgroundPart = backgroundPart.OrderBy(
        t => t.position.x
        ).ToList();
     }
  }

  void MoveGround(){
    if (transform.name == "Ground"){
          location.x = transform.position.x;
          location.x = location.x - 5;

          transform.position = new Vector3(location.x, transform.position.y, transform.position.z);
        }
  }

  // Update is called once per frame
  void Update ()
  {
    //  ************************
    //  Below is the code to move the background when scoreAttack starts.
    if(ScoreAttack.difficultyLevel == 1 && PlayerController.isScoreAttack)
    {
      // Looked up by name every frame during the first Score Attack difficulty level; passing x -3
      // marks Score Attack as started.
      player = GameObject.Find("Player");
      if(player != null)
      {
        if(player.transform.position.x < -3) ScoreAttackStarted = true;
      }
    }

    // Runs once per pause: moved blocks repeats until the game unpauses, so each pause shifts
    // Ground 5 units left.
    if(Game._isPause == true && moved == false)
    {
      MoveGround();
      moved = true;
    }

    if(!Game._isPause)
    {
      moved = false;
      //Movement
      Vector3 movement = new Vector3(
        speed.x * direction.x,
        speed.y * direction.y,
        0);

      // Scaled by frame time, so speed is in units per second: speed (10,10) with direction (-1,0)
      // moves the layer 10 units left each second.
      movement *= Time.deltaTime;
      transform.Translate(movement);

      if (isLinkedToCamera){
        // Moving the camera by the same amount keeps this layer fixed on screen while other layers
        // shift.
        camera.transform.Translate(movement);
      }

      //looping
      if (isLooping){

        Transform firstChild = backgroundPart.FirstOrDefault();
        if (firstChild != null){

          // A part is moved only when it is left of the camera centre and its bounds are outside
          // the frustum.
          if (firstChild.position.x < camera.transform.position.x){
            //verificando se a parte não pode ser vista e reposicionando a primeira parte
            if (!firstChild.GetComponent<Renderer>().IsVisibleFrom(camera)) {
              //Posicao da ultima parte
              Transform lastChild = backgroundPart.LastOrDefault();
              Vector3 lastPosition = lastChild.transform.position;
              // Width comes from the last part's world bounds: a last part at x 20 with width
              // 11.39 puts the first part at x 31.39.
              Vector3 lastSize = (lastChild.GetComponent<Renderer>().bounds.max - lastChild.GetComponent<Renderer>().bounds.min);

              firstChild.position = new Vector3(lastPosition.x + lastSize.x, firstChild.position.y, firstChild.position.z);
              // Moving it to the end keeps the list ordered left to right for the next check.
              backgroundPart.Remove(firstChild);
              backgroundPart.Add(firstChild);
            }
          }
        }
      }
    }


  }

 
  private void OnEnable() {
      // First Score Attack enable of Ground stores the children's current local positions as the
      // reset layout.
      if(PlayerController.isScoreAttack && ScoreAttackStarted ==false && transform.name == "Ground")
      {
        int positionIndex = 3;
        foreach(Transform child in transform)
        {
            positionAtStart[positionIndex] = child.localPosition;
            positionIndex--;
        }
        ScoreAttackStarted = true;
      }
      if(PlayerController.isScoreAttack && transform.name == "Ground")
      {
        player = GameObject.Find("Player");
        if(player != null)
        {
          Vector3 playerPosition = player.transform.position;
          // Ground is placed 5 units right of the player on every Score Attack enable.
          location.x = playerPosition.x + 5;
          transform.position = new Vector3(location.x, transform.position.y, transform.position.z);
          Debug.Log("Moving Score attack ground");
        }



        // Puts each child back at its stored position, undoing any looping moves made while the
        // layer ran.
        if(ScoreAttackStarted)
        {
                int positionIndex = 3;
            foreach(Transform child in transform)
            {
              child.localPosition = positionAtStart[positionIndex];
              positionIndex--;
            }
        }
        
      }
  }
}
