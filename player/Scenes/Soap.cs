/*
 * Builds the soap scene: a board, a SoapSceneRuler holding one live soap set and a prefab of
 * another, and a touch panel. Each set is a root with a Soap of three lines of four trigger cubes,
 * a knife with three height markers, and a check box past the near end that holds the three lines
 * and the knife. Each cube is given its line and each line its soap as they are made.
 */
using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class SoapScene
    {
        [Scene("Soap")]
        public static void Build()
        {
            Camera(new Vector3(0, 8, 0), new Vector3(90, 0, 0));
            Box("board", null, new Vector3(0, -0.1f, 0), new Vector3(20, 0.2f, 20), 6);
            SoapSceneRuler ruler = Make("SoapSceneRuler").AddComponent<SoapSceneRuler>();
            ruler.total = Total();
            // Total runs twice, so the live set and the prefab are built apart and share no
            // objects.
            ruler.totalPrefab = Engine.Prefab(Total());
            GameObject canvas = Ui("Canvas", null);
            ruler.soapTouchPannel = Ui("TouchPannel", canvas.transform).AddComponent<SoapTouchPannel>();
        }

        /// <summary>The soap's three lines (line1 on top) of four cubes along z, the knife over line1 and the check line past the near end.</summary>
        static GameObject Total()
        {
            GameObject total = Make("total");
            Soap soap = Make("Soap", total.transform).AddComponent<Soap>();
            soap.lines = new SoapLine[3];
            for (int i = 0; i < 3; i++)
            {
                SoapLine line = Make("SoapLine" + (i + 1), soap.transform).AddComponent<SoapLine>();
                line.soap = soap;
                line.soapCube = new List<SoapCube>();
                for (int j = 0; j < 4; j++)
                {
                    // Line i sits at y 0.6 - 0.25i, giving 0.6, 0.35 and 0.1. Cube j sits at z 0.6
                    // - 0.4j, giving 0.6, 0.2, -0.2 and -0.6.
                    GameObject cube = Make("SoapCube", line.transform, new Vector3(0, 0.6f - i * 0.25f, 0.6f - j * 0.4f), typeof(MeshRenderer));
                    MeshCollider collider = cube.AddComponent<MeshCollider>();
                    // Cubes 0.36 deep on a 0.4 spacing leave 0.04 between them. Cubes 0.2 tall on
                    // a 0.25 spacing leave 0.05 between lines.
                    collider.size = new Vector3(1, 0.2f, 0.36f);
                    collider.isTrigger = true;
                    Body(cube, true, false);
                    // The two materials fill the renderer's slots in order: soapSide first, then
                    // soap.
                    cube.GetComponent<MeshRenderer>().sharedMaterials = new[] { Material("soapSide"), Material("soap") };
                    SoapCube soapCube = cube.AddComponent<SoapCube>();
                    soapCube.line = line;
                    line.soapCube.Add(soapCube);
                }
                soap.lines[i] = line;
            }

            // The knife is at y 0.6, line1's height, and at z 1.2, beyond the cubes' z 0.6 end.
            // Turned 90 about y, its 1.4 length lies across x.
            GameObject knife = Box("dao", total.transform, new Vector3(0, 0.6f, 1.2f), new Vector3(0.05f, 0.1f, 1.4f), 0, "Knife");
            knife.transform.eulerAngles = new Vector3(0, 90, 0);
            Body(knife, true, false);
            SoapKnife soapKnife = knife.AddComponent<SoapKnife>();
            soapKnife.knifePositions = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Marker i shares line i's height of 0.6 - 0.25i at the knife's z, so
                // knifePositions[i] lines up with lines[i].
                soapKnife.knifePositions[i] = Make("knifePosition" + i, total.transform, new Vector3(0, 0.6f - i * 0.25f, 1.2f));
            }

            // The 0.4-deep box at z -1.4 spans -1.6 to -1.2, clear of the last cube's edge at
            // -0.78. At 1 tall around y 0.35, it covers -0.15 to 0.85, which takes in all three
            // lines.
            GameObject checkObject = Box("SoapCheckLine", total.transform, new Vector3(0, 0.35f, -1.4f), new Vector3(2, 1, 0.4f));
            checkObject.GetComponent<BoxCollider>().isTrigger = true;
            SoapCheckLine check = checkObject.AddComponent<SoapCheckLine>();
            // line1 to line3 map to lines[0] to lines[2], from top to bottom.
            check.line1 = soap.lines[0];
            check.line2 = soap.lines[1];
            check.line3 = soap.lines[2];
            check.soapKnife = soapKnife;
            return total;
        }
    }
}
