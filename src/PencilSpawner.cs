using UnityEngine;

public class PencilSpawner : MonoBehaviour
{
    public static PencilSpawner instance;
    public GameObject[] pencilPrefabs;
    void Start()
    {
        instance = this;
        Spawn();
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageBegin("削铅笔");
#endif
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Spawn()
    {
        for (int i = 0; i < 12; i++)
        {
            GameObject clone = GameObject.Instantiate(pencilPrefabs[Random.Range(0, pencilPrefabs.Length)]);
            clone.transform.position = transform.position + Vector3.up * i * 0.04f;
            clone.GetComponent<Pencil>().breakVelociy = 0.2f * (12 - i);
        }
    }

    private void OnDestroy()
    {
        instance = null;
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageEnd("削铅笔");
#endif
    }
}
