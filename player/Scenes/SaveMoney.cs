/*
 * Builds the piggy bank scene: a backdrop plane, a bank with three coin prefabs, a trigger slot,
 * two walls and three coins already in the scene. Coin builds both the prefabs and the scene
 * coins, and all of them share one array of three coin clips. The slot's SaveMoneyEatTrigger holds
 * the bank and the bank's Animator.
 */
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class SaveMoneyScene
    {
        [Scene("SaveMoney")]
        public static void Build()
        {
            Camera(new Vector3(0, 0.6f, -1.2f), Vector3.zero);
            Box("plane", null, new Vector3(0, 0.6f, -0.2f), new Vector3(4, 4, 0.001f), 2, "Knife");
            AudioClip[] clips = Clips("coin", 3);

            GameObject pig = Box("PiggyBank", null, new Vector3(0, 0.52f, 0), new Vector3(0.5f, 0.36f, 0.5f));
            PiggyBank piggyBank = pig.AddComponent<PiggyBank>();
            piggyBank.animator = pig.AddComponent<Animator>();
            // Each Coin call makes a new object, so the three prefabs here and the three scene
            // coins below are six separate objects. Diameters are 0.05, 0.06 and 0.07 for Small,
            // Middle and Large.
            piggyBank.smallPrefab = Engine.Prefab(Coin("coinSmall", SaveMoneyCoin.SaveMoneySize.Small, 0.05f, clips));
            piggyBank.middlePrfab = Engine.Prefab(Coin("coinMiddle", SaveMoneyCoin.SaveMoneySize.Middle, 0.06f, clips));
            piggyBank.largetPrefab = Engine.Prefab(Coin("coinLarge", SaveMoneyCoin.SaveMoneySize.Large, 0.07f, clips));

            GameObject slot = Box("slot", pig.transform, new Vector3(0.0175f, 0.73f, -0.22f), new Vector3(0.2f, 0.06f, 0.1f));
            // As a trigger, the slot reports coins entering without stopping them.
            slot.GetComponent<BoxCollider>().isTrigger = true;
            SaveMoneyEatTrigger eat = slot.AddComponent<SaveMoneyEatTrigger>();
            eat.pigAnimator = piggyBank.animator;
            eat.piggyBank = piggyBank;
            Sound(slot, "eat");

            // The walls are turned 90 and -90 about y, so their 1-wide faces run along z on each
            // side at x ±0.3.
            Wall("wallLeft", -0.3f, 90);
            Wall("wallRight", 0.3f, -90);
            // The scene coins sit in a row at x -0.15, 0 and 0.15, inside the walls at x ±0.3 and
            // at the walls' z of -0.24.
            Coin("coinSmall", SaveMoneyCoin.SaveMoneySize.Small, 0.05f, clips).transform.position = new Vector3(-0.15f, 0.25f, -0.24f);
            Coin("coinMiddle", SaveMoneyCoin.SaveMoneySize.Middle, 0.06f, clips).transform.position = new Vector3(0, 0.25f, -0.24f);
            Coin("coinLarge", SaveMoneyCoin.SaveMoneySize.Large, 0.07f, clips).transform.position = new Vector3(0.15f, 0.25f, -0.24f);
        }

        /// <summary>
        /// diameter sets the collider's x and y, with a fixed 0.01 thickness. Every coin is tagged
        /// Ball and gets its own SaveMoneyCoin carrying the size and the shared clips.
        /// </summary>
        static GameObject Coin(string name, SaveMoneyCoin.SaveMoneySize size, float diameter, AudioClip[] clips)
        {
            GameObject coin = Make(name, null, Vector3.zero, typeof(MeshCollider));
            coin.tag = "Ball";
            coin.GetComponent<MeshCollider>().size = new Vector3(diameter, diameter, 0.01f);
            Body(coin, false);
            Sound(coin);
            SaveMoneyCoin saveMoneyCoin = coin.AddComponent<SaveMoneyCoin>();
            saveMoneyCoin.size = size;
            saveMoneyCoin.clips = clips;
            return coin;
        }

        /// <summary>
        /// turn is the rotation about y in degrees. x is the only position value that varies, with
        /// y 0.6 and z -0.24 fixed.
        /// </summary>
        static void Wall(string name, float x, float turn)
        {
            GameObject wall = Box(name, null, new Vector3(x, 0.6f, -0.24f), new Vector3(1, 2, 0.04f));
            wall.transform.eulerAngles = new Vector3(0, turn, 0);
            wall.AddComponent<SaveMoneyWall>();
        }
    }
}
