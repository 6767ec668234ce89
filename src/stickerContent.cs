/*
 * Tapping a palette button records the sticker both here and in LevelManager. On each press,
 * Update raycasts at the pointer and chooses by the tag it hits: a placed sticker starts a drag,
 * and the picture gets a new sticker. A new sticker is tagged "sticker" and given a collider of
 * its sprite's native size, so later presses find it for dragging. SetFirstState clears both the
 * pick and any drag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sticker palette of the colouring game: a tap on sticker1..sticker25 picks it; while this
/// component is enabled, pressing on the picture places the picked sticker there and pressing on a
/// placed sticker drags it.
/// </summary>
public class stickerContent : MonoBehaviour
{
    private string stickerTexPath = "Texture/2_drawgame/4_sticker/";
    private string currentSticker = string.Empty;
    private Transform dragTrans;
    private Vector2 tempPos;

    void Start()
    {
        for (int i = 1; i <= 25; i++)
        {
            // The name is copied per iteration, so each listener keeps its own sticker.
            string stickerName = "sticker" + i;
            transform.Find(stickerName).GetComponent<Button>().onClick.AddListener(() => {
                AudioManager.instance.PlayButtonSound();
                currentSticker = stickerName;
                LevelManager.instance.Setcurrentsticker(stickerName);
            });
        }
    }

    void Update()
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            // A zero direction makes the raycast a point test at the pointer.
            RaycastHit2D hit = Physics2D.Raycast(worldPos, Vector2.zero);
            // Stickers are tested before the picture, so pressing on a placed sticker drags it
            // instead of stacking a new one.
            if (hit.collider != null && hit.collider.gameObject.tag == "sticker")
            {
                dragTrans = hit.collider.transform;
            }
            else if (hit.collider != null && hit.collider.gameObject.tag == "drawimage" && currentSticker != string.Empty)
            {
                PlaceSticker(worldPos);
            }
        }
        else if (Input.GetMouseButton(0) && dragTrans != null)
        {
            dragTrans.position = worldPos;
            tempPos = dragTrans.GetComponent<RectTransform>().anchoredPosition;
            // Setting the world position can give a nonzero z. Rewriting anchoredPosition3D keeps
            // the sticker on the canvas plane.
            dragTrans.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(tempPos.x, tempPos.y, 0);
        }
        // This is a separate check, so releasing ends a drag whatever happened earlier in the
        // frame.
        if (Input.GetMouseButtonUp(0))
        {
            dragTrans = null;
        }
    }

    private void PlaceSticker(Vector3 worldPos)
    {
        // stickerContent sits at drawbox/Alltool/mask, and starsticker beside drawbox.
        Transform drawbox = transform.parent.parent.parent;
        AudioManager.instance.PlaySound("sticker");
        GameObject sticker = new GameObject(currentSticker, typeof(RectTransform), typeof(Image), typeof(BoxCollider2D));
        sticker.tag = "sticker";
        sticker.transform.SetParent(drawbox.Find("sticker/complete"));
        sticker.transform.localScale = new Vector3(1, 1, 1);
        sticker.transform.position = worldPos;
        tempPos = sticker.GetComponent<RectTransform>().anchoredPosition;
        sticker.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(tempPos.x, tempPos.y, 0);
        sticker.GetComponent<Image>().sprite = Resources.Load<Sprite>(stickerTexPath + currentSticker);
        sticker.GetComponent<Image>().SetNativeSize();
        // The collider is sized after SetNativeSize, so it matches the sprite's pixel size.
        sticker.GetComponent<BoxCollider2D>().size = sticker.GetComponent<RectTransform>().sizeDelta;

        // The starsticker effect moves onto the new sticker and is shown.
        drawbox.parent.Find("starsticker").position = sticker.transform.position;
        drawbox.parent.Find("starsticker").gameObject.SetActive(true);
    }

    /// <summary>
    /// Drops the picked sticker and any drag, as when the sticker tool is left.
    /// </summary>
    public void SetFirstState()
    {
        currentSticker = string.Empty;
        LevelManager.instance.Setcurrentsticker(string.Empty);
        dragTrans = null;
    }
}
