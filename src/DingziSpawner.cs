/*
 * Places nails on a grid laid over the collider's horizontal bounds and registers each with
 * HammerSceneRuler, which uses that list to tell when every nail is driven. Spawn splits the area
 * into arrayDimension by arrayDimension cells and gives each column one or two nails on distinct
 * random rows. Start calls it once, and the ruler calls it again after each round.
 */
using System.Collections.Generic;
using UnityEngine;

public class DingziSpawner : MonoBehaviour
{
    public GameObject dingziPrefab;
    public BoxCollider boxCollider;

    // Start is called before the first frame update
    void Start()
    {
        Spawn(5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Spawn(int arrayDimension)
    {
        //获取boxCollider的左下角和右上角坐标
        Vector3 dimensionMin = boxCollider.bounds.min, dimensionMax = boxCollider.bounds.max;

        //按网格划分
        float cellDimensionX = (dimensionMax.x - dimensionMin.x) / arrayDimension;
        float cellDimensionZ = (dimensionMax.z - dimensionMin.z) / arrayDimension;
        Vector3[,] cellCentres = new Vector3[arrayDimension, arrayDimension];
        for (int i = 0; i < arrayDimension; i++)
        {
            for (int j = 0; j < arrayDimension; j++)
            {
                // Cell centres sit half a cell past each grid line, at y 0. With bounds x from 0
                // to 5 and five cells, column 2 lands at x 2.5.
                cellCentres[i, j] = new Vector3(dimensionMin.x + i * cellDimensionX + cellDimensionX / 2, 0, dimensionMin.z + cellDimensionZ * j + cellDimensionZ / 2);
            }
        }

        //每列生成1或2个
        for (int i = 0; i < arrayDimension; i++)
        {
            // Integer Random.Range excludes its maximum, so total is 1 or 2.
            int total = Random.Range(1, 3);
            List<int> freeRows = new List<int>();
            for (int j = 0; j < arrayDimension; j++)
            {
                //将这一列可以排布的行放到集合
                freeRows.Add(j);
            }
            while (total != 0)
            {
                //生成
                GameObject dingzi = Instantiate<GameObject>(dingziPrefab);
                HammerSceneRuler.instance.dingzi.Add(dingzi.GetComponent<Dingzi>());
                //随机取一行并生成
                int line = freeRows[Random.Range(0, freeRows.Count)];
                dingzi.transform.position = cellCentres[i, line];

                total--;
                //将已生成的位置移除集合
                freeRows.Remove(line);
            }
        }
    }
}
