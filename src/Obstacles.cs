/*
 * Base for pooled obstacles, which return themselves to their FastPool and offer empty
 * OnFastInstantiate, OnFastDestroy and SetupDifficulty hooks for subclasses to override. Awake
 * gathers every child SpriteRenderer, inactive ones included, and records the highest and lowest
 * sortingOrder among them. setAddLayer shifts all renderers so the highest lands on a requested
 * order while keeping their spacing. In score attack, leaving every camera's view sends the
 * obstacle back to its pool.
 */
using System.Linq;
using UnityEngine;

public class Obstacles : MonoBehaviour, IFastPoolItem {

    public float width = 3f;
    public float height = 8f;
    public int FastPoolID = 1;
    public float minDF;
    public float maxDF;
    public int weights;

    public int addLayer;

    public SpriteRenderer[] renderers;

    public int minLayer;
    public int maxLayer;

    public int deltalLayer;

    private FastPool fastPool;

    private void Awake()
    {
        getChildRender();
        getMaxLayer();
        getMinLayer();
        getDeltaLayer();
    }

    protected virtual void Start() {
        fastPool = FastPoolManager.GetPool(FastPoolID, null, false);
    }

    protected virtual void OnBecameInvisible() {
        if (PlayerController.isScoreAttack) {
            DestroyPool();
        }
    }

    protected virtual void OnDrawGizmos() {
        Gizmos.DrawWireCube(transform.position + new Vector3(0,0,0), new Vector3(width, height, 0));
    }

    public virtual void OnFastInstantiate() { }

    public virtual void OnFastDestroy() { }

    public virtual void SetupDifficulty(float difficulty) { }

    public void DestroyPool() {
        // Rock and Enemy hide Start with their own, so their pool is fetched here.
        (fastPool ?? FastPoolManager.GetPool(FastPoolID, null, false)).FastDestroy(gameObject);
    }

    public int getDeltaLayer()
    {
        // Computed as min minus max, so it is zero or negative.
        deltalLayer = minLayer - maxLayer;
        return deltalLayer;
    }

    public int getMaxLayer()
    {
        if (renderers == null)
        {
            getChildRender();
        }
        // LINQ Max throws on an empty array, so an obstacle needs at least one SpriteRenderer
        // among its children.
        maxLayer = renderers.Max(m => m.sortingOrder);
        return maxLayer;
    }

    public int getMinLayer()
    {
        if (renderers == null)
        {
            getChildRender();
        }
        minLayer = renderers.Min(m => m.sortingOrder);
        return minLayer;
    }

    public void getChildRender()
    {
        renderers = GetComponentsInChildren<SpriteRenderer>(true);
    }

    public void setAddLayer(int addLayer)
    {
        this.addLayer = addLayer;
        addRenderLayer(addLayer);
    }

    private void addRenderLayer(int addLayer)
    {
        // The offset is measured from the current highest order, so repeated calls do not add up.
        // With orders 2 and 5 and addLayer 10, the offset is 5 and the orders become 7 and 10.
        var layerAdd = addLayer - getMaxLayer(); 
        foreach (var render in renderers)
        {
            render.sortingOrder = render.sortingOrder + layerAdd;
        }
    }
}
