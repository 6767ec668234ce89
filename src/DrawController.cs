/*
 * Lets the user paint on a UI image with the pointer. Start builds a blank Texture2D sized to the
 * image and shows it as the image's sprite. LateUpdate converts held-pointer positions over the
 * object tagged drawimage into canvas pixel positions and stamps them through the DrawPic
 * instance, in color or with a loaded texture, filling gaps between frames with interpolated
 * stamps and, in spray mode, throttling them into separate dabs. Update runs beside it to move a
 * particle effect under the pointer and to disable a ScrollRect while the pointer is held. Public
 * setters let other code change color, shape, texture and spray mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawController : MonoBehaviour {
    private Texture2D drawcanvas;
    private DrawPic drawcolor;

    private Vector2 ImageLeftDown = Vector2.zero;
    private Vector2 ImageRightUp = Vector2.zero;

    private bool isDrawTex = false;
    private Texture2D drawTex;

    CoordinateTransform coordinate = new CoordinateTransform();

    int brushSize = 5;

    /// <summary>
    /// Last stamped pixel position of the current stroke; Vector2.zero means there is no previous
    /// point, so the next stamp starts fresh instead of being joined to it by interpolation.
    /// </summary>
    private Vector2 firstPos = Vector2.zero;

    private string Texpath = "Texture/4_texture/";

    Vector3 partPos = Vector3.zero;

    private bool isspray = false;

    /// <summary>
    /// Time gathered since the last spray dab; LateUpdate draws only once it reaches 0.02 seconds.
    /// </summary>
    private float spraytimer = 0;

    void Start() {
        drawcolor = new DrawPic(new brush_shape(), new Color32(232, 39, 86, 255), 5);
        // The canvas has one pixel per unit of the RectTransform size, truncated to int, e.g. a
        // sizeDelta of 400.7 by 300 gives a 400 by 300 texture.
        Vector2 tempcanvassize= GetComponent<RectTransform>().sizeDelta;
        drawcanvas = new Texture2D((int)tempcanvassize.x, (int)tempcanvassize.y);
        drawcolor.ClearPic(drawcanvas);
        GetComponent<Image>().sprite = Sprite.Create(drawcanvas, new Rect(0, 0, drawcanvas.width, drawcanvas.height), new Vector2(0.5f, 0.5f));

        // Screen positions of the child markers LD and RU are captured once and later passed, with
        // the canvas size, to TransformScreenToPixelPos, so the mapping holds only while the image
        // stays where it was at Start.
        ImageLeftDown = Camera.main.WorldToScreenPoint(transform.Find("LD").transform.position);
        ImageRightUp = Camera.main.WorldToScreenPoint(transform.Find("RU").transform.position);

        ColorTex = transform.parent.GetComponent<Image>().mainTexture as Texture2D;

    }

    void LateUpdate() {

        // Drawing happens only while exactly one touch is reported, though the position itself is
        // read through the mouse API.
        if (Input.touchCount == 1) {
            if (Input.GetMouseButtonDown(0)) {
                // On the press frame the stroke is anchored at the touched pixel when the hit is
                // the drawing image, and cleared otherwise, so no line is joined from off the
                // canvas.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null) {

                    if (hit.collider.gameObject.tag == "drawimage") {
                        firstPos = coordinate.TransformScreenToPixelPos(Input.mousePosition,ImageLeftDown,ImageRightUp,new Vector2(drawcanvas.width,drawcanvas.height));
                    } else {
                        firstPos = Vector2.zero;
                    }
                }
            }

            // In spray mode, frames return early until 0.02 seconds have gathered; then firstPos
            // is cleared so the next stamp is a separate dab rather than a line from the last one.
            // The early return also skips the release check below on those frames.
            if (isspray) {
                if (spraytimer < 0.02f) {
                    spraytimer += Time.deltaTime;
                    return;
                } else {
                    spraytimer = 0;

                    firstPos = Vector2.zero;
                }
            }

            if (Input.GetMouseButton(0)) {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null) {
                    
                    if (hit.collider.gameObject.tag == "drawimage") {
                        Vector2 nowPos = coordinate.TransformScreenToPixelPos(Input.mousePosition,ImageLeftDown, ImageRightUp, new Vector2(drawcanvas.width, drawcanvas.height));

                        // A jump of more than 5 pixels from a real previous point is filled with
                        // stamps every 3 pixels. Example: from (10,10) to (40,10) the distance is
                        // 30, so i runs 0 to 9 with t = i/10, stamping at x = 10, 13, ..., 37;
                        // firstPos ends at (37,10) and nowPos itself is not stamped this frame.
                        if (Vector2.Distance(firstPos, nowPos) > 5 && firstPos != Vector2.zero) {

                            Vector2 startPos = firstPos;
                            float distance = Vector2.Distance(firstPos, nowPos);
                            for (int i = 0; i < (distance / 3);i++) {
                                firstPos = Vector2.Lerp(startPos, nowPos, i / (distance / 3));

                                if (!isDrawTex) {
                                    drawcolor.DrawWord(firstPos, drawcanvas);
                                } else {
                                    drawcolor.DrawWordTex(firstPos, drawcanvas, drawTex);
                                }
                            }

                            // The texture is uploaded once after the whole run of stamps, not
                            // after each one.
                            drawcanvas.Apply();
                        } else {
                            // Short moves, and the first point of a stroke, get a single stamp at
                            // the current position, which then becomes the start point for the
                            // next frame.
                            if (!isDrawTex) {
                                drawcolor.DrawWord(nowPos, drawcanvas);
                            } else {
                                drawcolor.DrawWordTex(nowPos, drawcanvas, drawTex);
                            }

                            firstPos = nowPos;

                            drawcanvas.Apply();
                        }

                        AudioManager.instance.PlayToolSound();
                    } else {
                        // Leaving the drawing image ends the stroke, so coming back onto it starts
                        // a new one.
                        firstPos = Vector2.zero;
                    }
                }
            }

            if (Input.GetMouseButtonUp(0)) {
                firstPos = Vector2.zero;
            }
        }
    }

    void Update() {
        // This runs for any collider hit, not only the drawing image: the ScrollRect at
        // Alltool/mask is disabled so the drag does not scroll it, and it is re-enabled on
        // release.
        if (Input.GetMouseButton(0)) {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null) {

                transform.parent.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().enabled = false;

                Vector2 nowPos = coordinate.TransformScreenToPixelPos(Input.mousePosition, ImageLeftDown, ImageRightUp, new Vector2(drawcanvas.width, drawcanvas.height));

                if (hit.collider.gameObject.tag == "drawimage") {
                    // The particle object is moved to the pointer in world space, then its
                    // anchored position is read back so z can be set to -128 while x and y are
                    // kept.
                    transform.parent.parent.parent.transform.Find("drawpartical").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    partPos = transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<RectTransform>().anchoredPosition;

                    transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(partPos.x, partPos.y, -128);
                    // Play is called only when the system is not already playing, so the emission
                    // is not restarted every frame.
                    if (!transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().isPlaying) {
                        transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Play();
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0)) {
            transform.parent.parent.parent.transform.Find("drawpartical").GetComponent<ParticleSystem>().Stop();
            transform.parent.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().enabled = true;
        }
    }

    public void SetBrushColor(Color32 colorD) {
        drawcolor.SetBrushColor(colorD);
    }

    /// <summary>
    /// Fills each pixel with opaque white, e.g. a 400 by 300 canvas gets 120,000 entries, then
    /// uploads them; does nothing before Start has created the canvas.
    /// </summary>
    public void ClearDrawCanvas() {
        if (drawcanvas != null) {
            Color32[] pixelArray = new Color32[drawcanvas.width * drawcanvas.height];

            for (int i = 0; i < pixelArray.Length; ++i) {
                pixelArray[i] = new Color32(255, 255, 255, 255);
            }

            drawcanvas.SetPixels32(pixelArray);
            drawcanvas.Apply();
        }
    }

    /// <summary>
    /// Sets whether strokes use the texture path; an empty name keeps the previously loaded
    /// drawTex, so texture mode can be toggled without reloading.
    /// </summary>
    public void DrawTexture(string texname, bool tempdraw = false) {
        isDrawTex = tempdraw;

        if (texname != string.Empty) {
            drawTex = Resources.Load(Texpath + texname) as Texture2D;
        }
    }

    public void SetBrushShape(BrushShape shape) {
        drawcolor.SetBrushShape(shape);
    }

    public void SetBrushSize(int brushsize) {
        brushSize = brushsize;
    }

    /// <summary>
    /// Resetting the timer means the first sprayed frame after switching waits the full 0.02
    /// seconds before drawing.
    /// </summary>
    public void SetisSpray(bool temp) {
        spraytimer = 0;

        isspray = temp;
    }

    private Texture2D ColorTex;
    private float firstColorAlpha;
}
