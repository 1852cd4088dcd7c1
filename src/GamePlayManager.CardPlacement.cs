/*
 * Lays out a newly played set of cards on one table transform and draws each card's face from a
 * parallel list of vectors. It first despawns older card children back to the "CardSpawner" pool
 * until the table's child count reaches a fixed target, then reparents the new transforms under
 * the table. It places them in a centred row chosen by how many there are and sets the card,
 * number, suit and figure sprites. Finally it hands the table to EffectAnimation. It relies on the
 * shared fields playerTableTransforms, dragonCards_Transform, spawnerTransform and suitType, and
 * expects tempTransform[i] to be described by spriteList[i], with x as the rank and y as the suit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames ; 

public partial class GamePlayManager : MonoBehaviour
{




    /// <summary>
    /// The caller must pass spriteList with at least as many entries as tempTransform, because each
    /// layout case reads spriteList[i] for every card it places.
    /// </summary>
    private void CardPlacement(List<Transform> tempTransform,List<Vector3> spriteList, Transform parent )
    {
        // The target is the number of permanent children the clearing pass below keeps on that
        // table. It is 4 for the player table, which keeps Effects, Pass, YouWin and Clear. It is
        // 1 for the dragon table, which keeps YouWin, and 3 for any other table, which keeps
        // Effects, Pass and Clear.
        int tableChildrenTargetCount = 0;
        if(parent == playerTableTransforms)
        {
            tableChildrenTargetCount = 4;
        }
        else if (parent == dragonCards_Transform)
        {
            tableChildrenTargetCount = 1;
        }
        else
        {
            tableChildrenTargetCount = 3;
        }

        // The dragon table has none of the other tables' permanent children except YouWin, so the
        // Pass child is looked up and hidden only on the other tables.
        if (parent != dragonCards_Transform)
        {
            parent.FindChild("Pass").gameObject.SetActive(false);
        }
        // Setting a child's parent while the foreach walks the same parent shifts the remaining
        // children's positions, so one pass can step over some of them. The while runs further
        // passes until only the target count is left.
        while (parent.childCount > tableChildrenTargetCount)
        {
            foreach (Transform toDeleteChild in parent)
            {

                // This branch covers every table that is neither the player table nor the dragon
                // table. The final else is therefore the player table, which keeps YouWin as well.
                if (parent != this.playerTableTransforms && parent != dragonCards_Transform)
                {

                    // Inactive children are left alone, so only visible cards count as leftovers
                    // to clear.
                    if (toDeleteChild.name != "Effects" && toDeleteChild.name != "Pass" && toDeleteChild.name != "Clear" && toDeleteChild.gameObject.activeSelf)
                    {
                        // Reparenting before Despawn takes the card out of the table's child count
                        // at once, which is what lets the while condition reach its target. It
                        // also stores the card under the spawner while it waits in the pool.
                        toDeleteChild.parent = spawnerTransform;
                        PoolManager.Pools["CardSpawner"].Despawn(toDeleteChild);
                    }

                }
                else if (parent == dragonCards_Transform)
                {
                    // YouWin is the dragon table's one permanent child. Every other active child
                    // is returned to the pool.
                    if (toDeleteChild.name != "YouWin" && toDeleteChild.gameObject.activeSelf)
                    {
                        toDeleteChild.parent = spawnerTransform;
                        PoolManager.Pools["CardSpawner"].Despawn(toDeleteChild);
                    }
                }
                else
                {
                    // The player table keeps four named children, matching its target count of 4.
                    if (toDeleteChild.name != "Effects" && toDeleteChild.name != "Pass" && toDeleteChild.name != "YouWin" && toDeleteChild.name != "Clear" && toDeleteChild.gameObject.activeSelf)
                    {
                        toDeleteChild.parent = spawnerTransform;
                        PoolManager.Pools["CardSpawner"].Despawn(toDeleteChild);
                    }
                }
            }
        }





        // Assigning parent keeps the world transform, so the local scale is reset to 1 to undo any
        // scale left by the previous parent. The "Card" tag is set on each holder before the
        // per-count layout below.
        foreach (Transform t in tempTransform)
        {
            t.parent = parent;
            t.tag = "Card";
            t.localScale = new UnityEngine.Vector3(1, 1, 1);
        }



        // Only counts of 1, 2, 3, 5 and 13 are laid out. With any other count the cards are
        // reparented and tagged but keep their old positions and sprites, and the method still
        // goes on to EffectAnimation.
        switch (tempTransform.Count.ToString())
        {
            // A single card sits at the table's origin. Its holder is named "3" and its inner Card
            // child is tagged "1".
            case "1":
                tempTransform[0].localPosition = new Vector3(0, 0, 0);
                tempTransform[0].rotation = Quaternion.Euler(Vector3.zero);

                Transform firstCard = tempTransform[0].FindChild("Card");
                firstCard.localPosition = Vector3.zero;
                firstCard.tag = "1";
                firstCard.parent.name = "3";
                firstCard.GetComponent<tk2dSprite>().SetSprite("card");
                // The card back gets sorting order 51. The figure layer goes to 52 and the number
                // and suit to 53, so the face draws above the card body.
                firstCard.GetComponent<tk2dSprite>().SortingOrder = 50 + 1;
                int containerOrder = firstCard.GetComponent<tk2dSprite>().SortingOrder;
                // Each child of the Card object is styled by name. Number and Suit get their own
                // sprites, and every other child is treated as the face-figure layer.
                foreach (Transform child in firstCard)
                {
                    switch (child.name)
                    {
                        case "Number":
                            String a = String.Empty;
                            // The number prefix is "b_" when the suit equals the shared suitType
                            // or is 4, and "r_" otherwise. For example, with suitType 2, the
                            // vector (5, 2) gives "b_5" and (5, 1) gives "r_5".
                            if (spriteList[0].y == suitType || spriteList[0].y == 4)
                                a = "b_"; // SUIT TYPE

                            else
                                a = "r_";

                            // The float rank is appended to the prefix as text. Whole values print
                            // without a decimal point, so x = 7 gives the sprite name "b_7" or
                            // "r_7".
                            child.GetComponent<tk2dSprite>().SetSprite(a + (spriteList[0].x));

                            child.GetComponent<tk2dSprite>().SortingOrder = containerOrder + 2;
                            break;

                        case "Suit":




                            // Ranks 9, 10 and 11 use the suit sprite with an "s" suffix. For
                            // example, (10, 3) gives "suit_3s", while (4, 3) gives "suit_3". The
                            // comparison is on the float's text, so only whole values can match
                            // these cases.
                            switch (spriteList[0].x.ToString())
                            {
                                case "9":
                                    child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[0].y + "s");
                                    break;
                                case "10":
                                    child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[0].y + "s");
                                    break;
                                case "11":
                                    child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[0].y + "s");
                                    break;
                                default:
                                    child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[0].y);
                                    break;


                            }

                            child.GetComponent<tk2dSprite>().SortingOrder = containerOrder + 2;
                            break;

                        default:
                            // Any child not named Number or Suit is turned on and set to "j", "q"
                            // or "k" for ranks 9, 10 and 11. For every other rank it is
                            // deactivated, so no face figure shows.
                            switch (spriteList[0].x.ToString())
                            {
                                case "9":
                                    child.gameObject.SetActive(true);
                                    child.GetComponent<tk2dSprite>().SetSprite("j");
                                    break;
                                case "10":
                                    child.gameObject.SetActive(true);
                                    child.GetComponent<tk2dSprite>().SetSprite("q");
                                    break;
                                case "11":
                                    child.gameObject.SetActive(true);
                                    child.GetComponent<tk2dSprite>().SetSprite("k");
                                    break;
                                default:
                                    child.gameObject.SetActive(false);
                                    break;
                            }

                            // The figure layer sits one step above the card body and one step
                            // below the number and suit.
                            child.GetComponent<tk2dSprite>().SortingOrder = containerOrder + 1;

                            break;
                    }
                }					
                break;
            // Two cards sit 0.6 units either side of the centre. The second is pushed to z = -1 so
            // it lies in front of the first where they overlap.
            case "2":
                tempTransform[0].localPosition = new Vector3(-0.6f, 0, 0);
                tempTransform[0].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[1].localPosition = new Vector3(0.6f, 0, -1);
                tempTransform[1].rotation = Quaternion.Euler(Vector3.zero);
                for (int i = 0; i < 2; i++)
                {

                    Transform parentCard = tempTransform[i].FindChild("Card");
                    parentCard.localPosition = Vector3.zero;
                    // Tags and holder names both follow the card's position in the row, so the
                    // holders are named "1" and "2".
                    parentCard.tag = "" + (i + 1);
                    parentCard.parent.name = "" + (i + 1);
                    parentCard.GetComponent<tk2dSprite>().SetSprite("card");
                    // Sorting orders step by 2 per card. Card 0 uses 51 for its body, 52 for the
                    // figure and 53 for the number and suit. Card 1 uses 53, 54 and 55, so later
                    // cards in the row draw over earlier ones.
                    parentCard.GetComponent<tk2dSprite>().SortingOrder = 51 + i * 2;
                    int parentCardOrder = 51 + i * 2;

                    foreach (Transform child in parentCard)
                    {
                        switch (child.name)
                        {
                            case "Number":
                                String a = String.Empty;
                                // The colour rule matches the single-card case: suitType or 4
                                // gives the "b_" prefix, and any other suit gives "r_".
                                if (spriteList[i].y == suitType || spriteList[i].y == 4)
                                    a = "b_"; // SUIT TYPE

                                else
                                    a = "r_";

                                child.GetComponent<tk2dSprite>().SetSprite(a + (spriteList[i].x));

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;

                            case "Suit":




                                // As in the single-card case, ranks 9 to 11 take the "s" variant
                                // of the suit sprite.
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "10":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "11":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    default:
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y);
                                        break;


                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;
                            
                            default:
                                // As in the single-card case, ranks 9 to 11 show the j/q/k figure,
                                // and the figure child is hidden for other ranks.
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("j");
                                        break;
                                    case "10":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("q");
                                        break;
                                    case "11":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("k");
                                        break;
                                    default:
                                        child.gameObject.SetActive(false);
                                        break;
                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 1;

                                break;
                        }
                    }

                }						
                break;
            // Three cards are spaced 1.2 units apart at x = -1.2, 0 and 1.2, with z stepping 0,
            // -1, -2 so each later card sits in front.
            case "3":
                tempTransform[0].localPosition = new Vector3(-1.2f, 0, 0);
                tempTransform[0].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[1].localPosition = new Vector3(0.0f, 0, -1);
                tempTransform[1].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[2].localPosition = new Vector3(1.2f, 0, -2);
                tempTransform[2].rotation = Quaternion.Euler(Vector3.zero);
                for (int i = 0; i < 3; i++)
                {
                    Transform parentCard = tempTransform[i].FindChild("Card");
                    parentCard.localPosition = Vector3.zero;
                    parentCard.tag = "" + (i + 1);
                    // Holder names here are offset by two, giving "2", "3" and "4", while the Card
                    // tags stay "1", "2" and "3".
                    parentCard.parent.name = "" + (i + 2);
                    parentCard.GetComponent<tk2dSprite>().SetSprite("card");
                    // The body orders are 51, 53 and 55, and each card's number and suit go two
                    // above its body, which gives 53, 55 and 57.
                    parentCard.GetComponent<tk2dSprite>().SortingOrder = 51 + i * 2;
                    int parentCardOrder = 51 + i * 2;
                    foreach (Transform child in parentCard)
                    {
                        switch (child.name)
                        {
                            case "Number":
                                String a = String.Empty;
                                // The same black/red rule: suitType or suit 4 gives "b_", and any
                                // other suit gives "r_".
                                if (spriteList[i].y == suitType || spriteList[i].y == 4)
                                    a = "b_"; // SUIT TYPE

                                else
                                    a = "r_";

                                child.GetComponent<tk2dSprite>().SetSprite(a + (spriteList[i].x));

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;

                            case "Suit":




                                // Ranks 9, 10 and 11 select the "s" suit sprite. For example, (11,
                                // 0) gives "suit_0s".
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "10":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "11":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    default:
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y);
                                        break;


                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;
                            
                            default:
                                // The figure child is shown with j, q or k only for ranks 9 to 11
                                // and hidden for every other rank.
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("j");
                                        break;
                                    case "10":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("q");
                                        break;
                                    case "11":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("k");
                                        break;
                                    default:
                                        child.gameObject.SetActive(false);
                                        break;
                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 1;

                                break;
                        }
                    }







                }							
                break;
            // Five cards span x = -2.4 to 2.4 in steps of 1.2, with z going from 0 to -4 so each
            // later card sits in front.
            case "5":
                tempTransform[0].localPosition = new Vector3(-2.4f, 0, 0);
                tempTransform[0].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[1].localPosition = new Vector3(-1.2f, 0, -1);
                tempTransform[1].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[2].localPosition = new Vector3(0.0f, 0, -2);
                tempTransform[2].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[3].localPosition = new Vector3(1.2f, 0, -3);
                tempTransform[3].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[4].localPosition = new Vector3(2.4f, 0, -4);
                tempTransform[4].rotation = Quaternion.Euler(Vector3.zero);
                for (int i = 0; i < 5; i++)
                {
                    Transform parentCard = tempTransform[i].FindChild("Card");
                    parentCard.localPosition = Vector3.zero;
                    parentCard.tag = "" + (i + 1);
                    // FindChild looks among the holder's own children, so naming tempTransform[i]
                    // directly names the same object as parentCard.parent in the other cases. The
                    // result is "1" to "5".
                    tempTransform[i].name = "" + (i + 1);
                    parentCard.GetComponent<tk2dSprite>().SetSprite("card");
                    // The body orders run 51, 53, 55, 57 and 59, and the last card's number and
                    // suit reach 61.
                    parentCard.GetComponent<tk2dSprite>().SortingOrder = 51 + i * 2;
                    int parentCardOrder = 51 + i * 2;
                    foreach (Transform child in parentCard)
                    {
                        switch (child.name)
                        {
                            case "Number":
                                String a = String.Empty;
                                // Same colour rule as the other layouts, keyed on the shared
                                // suitType field and suit 4.
                                if (spriteList[i].y == suitType || spriteList[i].y == 4)
                                    a = "b_"; // SUIT TYPE

                                else
                                    a = "r_";

                                child.GetComponent<tk2dSprite>().SetSprite(a + (spriteList[i].x));

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;

                            case "Suit":




                                // Ranks 9 to 11 again map to the "suit_<y>s" sprite, and other
                                // ranks to "suit_<y>".
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "10":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "11":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    default:
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y);
                                        break;


                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;
                            
                            default:
                                // Every child other than Number and Suit acts as the figure layer:
                                // shown for ranks 9 to 11 and hidden otherwise.
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("j");
                                        break;
                                    case "10":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("q");
                                        break;
                                    case "11":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("k");
                                        break;
                                    default:
                                        child.gameObject.SetActive(false);
                                        break;
                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 1;

                                break;
                        }
                    }






                }							
                break;
            // Thirteen cards span x = -7.2 to 7.2 in steps of 1.2, centred on the table, with z
            // going from 0 to -12 so each later card sits in front.
            case "13":
                tempTransform[0].localPosition = new Vector3(-7.2f, 0, 0);
                tempTransform[0].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[1].localPosition = new Vector3(-6f, 0, -1);
                tempTransform[1].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[2].localPosition = new Vector3(-4.8f, 0, -2);
                tempTransform[2].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[3].localPosition = new Vector3(-3.6f, 0, -3);
                tempTransform[3].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[4].localPosition = new Vector3(-2.4f, 0, -4);
                tempTransform[4].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[5].localPosition = new Vector3(-1.2f, 0, -5);
                tempTransform[5].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[6].localPosition = new Vector3(0.0f, 0, -6);
                tempTransform[6].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[7].localPosition = new Vector3(1.2f, 0, -7);
                tempTransform[7].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[8].localPosition = new Vector3(2.4f, 0, -8);
                tempTransform[8].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[9].localPosition = new Vector3(3.6f, 0, -9);
                tempTransform[9].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[10].localPosition = new Vector3(4.8f, 0, -10);
                tempTransform[10].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[11].localPosition = new Vector3(6f, 0, -11);
                tempTransform[11].rotation = Quaternion.Euler(Vector3.zero);
                tempTransform[12].localPosition = new Vector3(7.2f, 0, -12);
                tempTransform[12].rotation = Quaternion.Euler(Vector3.zero);
                for (int i = 0; i < 13; i++)
                {
                    Transform parentCard = tempTransform[i].FindChild("Card");
                    parentCard.localPosition = Vector3.zero;
                    // Tags and holder names run "1" to "13" in row order.
                    parentCard.tag = "" + (i + 1);
                    parentCard.parent.name = "" + (i + 1);
                    parentCard.GetComponent<tk2dSprite>().SetSprite("card");
                    // The body orders run from 51 to 75 in steps of 2. The thirteenth card's
                    // number and suit reach 77, so the full row needs sorting orders 51 to 77.
                    parentCard.GetComponent<tk2dSprite>().SortingOrder = 51 + i * 2;
                    int parentCardOrder = 51 + i * 2;
                    foreach (Transform child in parentCard)
                    {
                        switch (child.name)
                        {
                            case "Number":
                                String a = String.Empty;
                                // The same black/red choice as the smaller layouts, applied to
                                // each of the thirteen cards.
                                if (spriteList[i].y == suitType || spriteList[i].y == 4)
                                    a = "b_"; // SUIT TYPE

                                else
                                    a = "r_";

                                child.GetComponent<tk2dSprite>().SetSprite(a + (spriteList[i].x));

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;

                            case "Suit":




                                // Ranks 9 to 11 again use the "s" suit sprite. For example, (9, 2)
                                // gives "suit_2s".
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "10":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    case "11":
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y + "s");
                                        break;
                                    default:
                                        child.GetComponent<tk2dSprite>().SetSprite("suit_" + spriteList[i].y);
                                        break;


                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 2;
                                break;
                            
                            default:
                                // The figure child gets j, q or k for ranks 9 to 11 and is hidden
                                // for every other rank.
                                switch (spriteList[i].x.ToString())
                                {
                                    case "9":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("j");
                                        break;
                                    case "10":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("q");
                                        break;
                                    case "11":
                                        child.gameObject.SetActive(true);
                                        child.GetComponent<tk2dSprite>().SetSprite("k");
                                        break;
                                    default:
                                        child.gameObject.SetActive(false);
                                        break;
                                }

                                child.GetComponent<tk2dSprite>().SortingOrder = parentCardOrder + 1;

                                break;
                        }
                    }







                }
                break;

        }

        // The table's effect animation runs after every call once layout is done, including counts
        // that no case handled.
        EffectAnimation(parent);

    }




}
