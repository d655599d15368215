using UnityEngine;

public class PoisonCloud : Obstacles
{
    string thisObject;
    float damage = 5f;
    int boxesHoldingPlayer;

	// Use this for initialization
	void Start () {

        MakeColliders();

        thisObject = "PoisonCloudZone";
        // The last profile whose name matches wins; with no match the default of 5 is kept.
        for (int j = 0; j < PlayerData.allPartsPropertiesProfiles.Length; j++)
        {
            if (PlayerData.allPartsPropertiesProfiles[j].name == thisObject)
            {
                damage = PlayerData.allPartsPropertiesProfiles[j].damage;
            }
        }
        
		
	}

	// Update is called once per frame
	void Update () {

        // Damage is applied every frame while inside this cloud; each hit makes the player
        // invulnerable for about a second, so further frames change nothing until it ends.
        if (boxesHoldingPlayer > 0)
        {	
            Health health = PlayerController.instance.health;
            health.Damage(damage);
        }
	}


        protected virtual void OnTriggerEnter2D(Collider2D other)
        {

            // Entering any of the three trigger boxes sets the shared flag, and leaving the last
            // one the player is in clears it.
            if (other.gameObject == PlayerController.instance.gameObject)
            {
                boxesHoldingPlayer++;
                PlayerController.instance.isPosionCloud = true;
            }
        }
        protected virtual void OnTriggerExit2D(Collider2D other)
    {

        if (other.gameObject == PlayerController.instance.gameObject)
        {
            boxesHoldingPlayer--;
            PlayerController.instance.isPosionCloud = boxesHoldingPlayer > 0;
        }
    }

    private void FixColliders()
    {
        if(Application.loadedLevel != 0)
        {
            foreach (Collider collider in GetComponents<Collider>())
            {
                Object.Destroy(collider);
                Debug.Log("Disabling colliders");
            }
        }

        
    }

    private void MakeColliders ()
    {
        // The trigger boxes are only added outside scene index 0.
        if(Application.loadedLevel != 0)
        {
        	BoxCollider2D bC = (BoxCollider2D) gameObject.AddComponent(typeof(BoxCollider2D));
			bC.offset = (new Vector2(1.11f, 0.78f)); // a valor do centro do objeto
			bC.size = (new Vector2(8.34f, 3.67f)); // a valor da altura x comprimento do Box;
     		bC.isTrigger =(true); // checagem de colisão verdadeira;

     		BoxCollider2D bC1 = (BoxCollider2D) gameObject.AddComponent(typeof(BoxCollider2D));
			bC1.offset = (new Vector2(6.12f, -0.24f)); // a valor do centro do objeto
			bC1.size = (new Vector2(1.56f, 1.58f)); // a valor da altura x comprimento do Box;
     		bC1.isTrigger =(true); // checagem de colisão verdadeira;

     		BoxCollider2D bC2 = (BoxCollider2D) gameObject.AddComponent(typeof(BoxCollider2D));
			bC2.offset = (new Vector2(-4f, 1.52f)); // a valor do centro do objeto
			bC2.size = (new Vector2(1.76f, 1.65f)); // a valor da altura x comprimento do Box;
     		bC2.isTrigger =(true); // checagem de colisão verdadeira;
        }
    }
    
}
