/*
 * Builds and runs one image element of a tag-scripted learning page from a TagImage description.
 * Init copies the label and extension flags, then asks ResManager for the first image's sprite.
 * The callback runs SetImage, after a paired sound has loaded if one is set. SetImage picks a
 * layout from the sprite name, then applies delays, size limits, position, border, effects and
 * click handling, and sets loaded last. Clicks reach doClick for a Button or doToggle for a
 * Toggle; these play click media through readyAndPlay, write variables to TagPlayer and may set
 * the next page. Timer, audio and move effects report back through onEffectStop.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using com.dalmelin.JSprite;
using Libs;
using Mono.Data.Sqlite;
using UnityEngine.UI.ProceduralImage;

using static AppTagWriterConf;


/**
 *  @brief 이미지 오브젝트
 */
public class TagImageObject : TagObject, JEffectListener
{
	/// <summary>
	/// Hides the base class TAG and is the tag used by this class's Log.d calls.
	/// </summary>
	new public const string TAG = "TagImageObj";

	/// <summary>
	/// Set in Init and cleared in release; the pick methods, ToString and doClick check it for
	/// null, so they return null, 0 or nothing once the object is released.
	/// </summary>
	public TagImage tagImage;
	private string pageName;
	/// <summary>
	/// Sprite for the pressed or toggled state. SetImage fills it from frame 1 of the current image
	/// when the button effect is set, or from the second image path.
	/// </summary>
	private Sprite frame;

    /// <summary>
    /// Image is the main graphic and the target graphic of any Button or Toggle added. White is the
    /// border backing and is activated only when the tag has a border. Toggled is the overlay used
    /// as the toggle graphic and as the quiz icon.
    /// </summary>
    public Image Image;
    public Image White;
    public Image Toggled;
    /// <summary>
    /// Set true as the last step of SetImage; WaitLoad polls it before running the base Floating.
    /// </summary>
    private bool loaded = false;
    private string defaultLabel;
    /// <summary>
    /// On/off state for Button clicks with set-vars. doClick flips it on each such click, and it
    /// chooses between each SetVar's getValue and getValue2.
    /// </summary>
    private bool check;
    /// <summary>
    /// Name of the timer effect that onEffectStop maps to the input-next page.
    /// </summary>
    private const string EFFECT_INPUT = "inputnext";
    /// <summary>
    /// Effect name given to the BlinkEffect that SetImage adds for a BLINK effect.
    /// </summary>
    public const string EFFECT_NAME_BLINK = "blink";

    public override Tag getTag()
    {
        return tagImage;
    }

    /// <summary>
    /// Runs under lockObject, the same lock that loadResources and readyAndPlay take, so tagImage
    /// cannot be nulled while one of them is reading it.
    /// </summary>
    public override void release()
    {
        lock (lockObject)
        {
            base.release();
            tagImage = null;
            pageName = null;
        }
    }

    /// <summary>
    /// The six IsExtensionRecord getters return flags that only Init sets, each one from a match
    /// against the tag's extension.
    /// </summary>
    public bool IsExtensionRecordListen()
    {
        return isExtensionRecordListen;
    }

    public bool IsExtensionRecordShadowing()
    {
        return isExtensionRecordShadowing;
    }

    public bool IsExtensionRecordStart()
    {
        return isExtensionRecordStart;
    }

    public bool IsExtensionRecordPlay()
    {
        return isExtensionRecordPlay;
    }

    public bool IsExtensionRecordSave()
    {
        return isExtensionRecordSave;
    }

    public bool IsExtensionRecordFinal()
    {
        return isExtensionRecordFinal;
    }

	/// <summary>
	/// Sets up the label right away but loads the sprite asynchronously, so the layout, effects,
	/// click handling and loaded flag come later in SetImage. Returns this so the caller can chain
	/// from creation.
	/// </summary>
	public TagImageObject Init(TagImage tagImage, string pageName, DateTime pageStartTime)
	{
		this.tagImage = tagImage;
        this.pageName = pageName;
        
        // Label position comes from the tag's label coordinates through getRealx and getRealy,
        // with y lowered by 2. The font color falls back to JColor.WHITE when the tag's color does
        // not resolve.
        setLabelFont(getRealx(tagImage.getLabel_X()), getRealy(tagImage.getLabel_Y()) - 2, Libs.JColor.get(tagImage.getFont_Color(), Libs.JColor.WHITE), getRealFontSize(tagImage.getFont_Size()), tagImage.getLabel_Text(), tagImage.getLabelAlign_halign());
        defaultLabel = tagImage.getLabel_Text();

        // A first image path containing "/bg_" sets cannotClick. The null and isValid(0) checks
        // run before getImagePath(0) is dereferenced.
        if (this.tagImage != null && this.tagImage.isValid(0) && this.tagImage.getImagePath(0).getPath().IndexOf("/bg_") >= 0)
        {
            cannotClick = true;
        }

		// Captured by the load callback and passed to SetImage for its motion and frame values.
		ImagePath imagePath = this.tagImage.getImagePath(0);

        Extension extension = tagImage.getExtension();
        // Each extension type is checked separately, with no else, so every type the extension
        // matches sets its own flag.
        if (extension != null)
        {
            if (extension.equals(ExtensionType.RECORD_LISTEN))
            {
                isExtensionRecordListen = true;
            }
            if (extension.equals(ExtensionType.RECORD_SHADOWING))
            {
                isExtensionRecordShadowing = true;
            }
            if (extension.equals(ExtensionType.RECORD_START))
            {
                isExtensionRecordStart = true;
            }
            if (extension.equals(ExtensionType.RECORD_PLAY))
            {
                isExtensionRecordPlay = true;
            }
            if (extension.equals(ExtensionType.RECORD_SAVE))
            {
                isExtensionRecordSave = true;
            }
            if (extension.equals(ExtensionType.RECORD_FINAL))
            {
                isExtensionRecordFinal = true;
            }
        }

        // The time passed is the page start plus the tag's start delay in milliseconds; for
        // example, a delay of 1500 gives pageStartTime + 1.5 s.
        Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(imagePath.getPath(), true, pageName, pageStartTime.AddMilliseconds(this.tagImage.getDelay_Start()), false, delegate(Sprite sprite)
        {
            // With a paired sound, this tag is marked Loaded at once, but SetImage waits until the
            // sound's Loaded flag turns true.
            if (tagImage.PairSound != null)
            {
                tagImage.Loaded = true;
                StartCoroutine(WaitPairSound(tagImage.PairSound, sprite, imagePath));
                return;
            }
            SetImage(sprite, imagePath);
        });

        return this;
	}

    /// <summary>
    /// WaitUntil checks the flag once per frame. If the sound never loads, SetImage never runs,
    /// loaded stays false and WaitLoad keeps waiting.
    /// </summary>
    private IEnumerator WaitPairSound(TagSound pairSound, Sprite sprite, ImagePath imagePath)
    {
        yield return new WaitUntil(() => pairSound.Loaded);

        SetImage(sprite, imagePath);
    }

    /// <summary>
    /// Lays out the image from its sprite name: quiz, ety and title/card sprites get drawn shapes,
    /// and other sprites use the sprite itself. The shared steps that follow apply delays, height
    /// and width limits, aspect, position, border, effects and click wiring. The order matters: the
    /// limits scale the transform, and the position is computed from that scale.
    /// </summary>
    private void SetImage(Sprite sprite, ImagePath imagePath)
    {
        // Offset added to the final position; it stays zero unless a branch below sets it.
        Vector2 revisionPos = Vector2.zero;
        // For example, "quiz_answer_2" splits into ["quiz", "answer", "2"], and nameParts[1] then
        // picks the variant.
        var nameParts = sprite.name.Split('_');

        // True for "quiz_item" or "quiz_incorrect"; false for "quiz_good", "quiz_oops" or a bare
        // "quiz".
        bool isQuiz = (nameParts.Length > 1) && (nameParts[0] == "quiz") && (nameParts[1] != "good") && (nameParts[1] != "oops");

        // Any "ety_" name with a second part counts, including variants that the switch below only
        // reaches through default.
        bool isEty = (nameParts.Length > 1) && (nameParts[0] == "ety");

        if (isQuiz)
        {
            this.Image.sprite = Resources.Load<Sprite>("images/rounded_sqaure1");
            this.Image.type = Image.Type.Sliced;

            this.Image.rectTransform.sizeDelta = new Vector2(400, 80);

            // "item" keeps the image's existing color, "incorrect" turns it red, and every other
            // variant turns it green.
            if (nameParts[1] != "item")
            {
			    this.Image.color = nameParts[1] == "incorrect" ? new Color(254 / 255f, 102 / 255f, 102 / 255f) : new Color(110 / 255f, 197 / 255f, 146 / 255f);
            }

            Toggled.gameObject.SetActive(true);
            // "answer" shows the quiz_correct icon; the other variants show the original sprite,
            // at native size, 160 units left of center.
            Toggled.sprite = nameParts[1] == "answer" ? Resources.Load<Sprite>("sys_images/quiz_correct") : sprite;
            Toggled.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            Toggled.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            Toggled.SetNativeSize();
            Toggled.rectTransform.transform.localPosition = new Vector3(-160, 0, 0);

            // FONT_NAME comes from the static import of AppTagWriterConf.
            Label.font = Resources.Load<Font>(FONT_NAME);
            Label.fontSize = 28;
        }
        else if (isEty)
        {
            // Unknown second parts fall to default, which draws a bracket of dashed lines instead
            // of the sprite.
            switch (nameParts[1])
            {
                case "box":
                {
                    this.Image.sprite = null;
                    this.Image.enabled = false;
                    ProceduralImage board = Util.MakeProceduralImage<UniformModifier>("box", out UniformModifier modifier, Image.transform);
                    board.color = new Color(37 / 255.0f, 41 / 255.0f, 53 / 255.0f);
                    board.rectTransform.sizeDelta = new Vector2(724, 110);
                    board.rectTransform.localPosition = Vector3.zero;
                    modifier.Radius = 10;
                    revisionPos = tagImage.getRevisionPos();
                    break;
                }

                case "arrow":
                {
                    this.Image.sprite = Resources.Load<Sprite>("images/broken_line_V");
                    this.Image.type = Image.Type.Tiled;
                    this.Image.color = Color.white;
                    if (tagImage.getEtyArrow())
                    {
                        this.Image.rectTransform.sizeDelta = new Vector2(2, 40);
                        this.Image.rectTransform.localPosition = new Vector3(-190, 0, 0);

                        Image arrowLine = Util.MakeComponent<Image>("line", Image.transform);
                        arrowLine.sprite = Resources.Load<Sprite>("images/broken_line_V");
                        arrowLine.type = Image.Type.Tiled;
                        arrowLine.color = this.Image.color;
                        arrowLine.rectTransform.sizeDelta = new Vector2(2, 40);
                        arrowLine.rectTransform.localPosition = new Vector3(380, 0, 0);
                    }
                    else
                    {
                        this.Image.rectTransform.sizeDelta = new Vector2(1, 30);
                    }
                    revisionPos = tagImage.getRevisionPos();
                    break;
                }

                case "top":
                    // The label is shown only when getEtyArrow is true.
                    revisionPos = tagImage.getRevisionPos();
                    this.Label.enabled = tagImage.getEtyArrow();
                    break;
                
                case "first":
                {
                    Vector3 localPosition = this.Image.rectTransform.localPosition;
                    // This moves the image within its object; the final SetLocalPosition below
                    // moves the object, so the shift stays.
                    localPosition.y += 135;
                    this.Image.rectTransform.localPosition = localPosition;
                    break;
                } 

                case "left":
                {
                    ProceduralImage leftBoard = Util.MakeProceduralImage<OnlyOneEdgeModifier>("left_box", out OnlyOneEdgeModifier modifier1, Image.transform);
                    modifier1.Radius = 10;
                    modifier1.Side = OnlyOneEdgeModifier.ProceduralImageEdge.Top;
                    leftBoard.color = new Color(70 / 255.0f, 69 / 255.0f, 113 / 255.0f);
                    leftBoard.rectTransform.sizeDelta = new Vector2(340, 133);
                    leftBoard.rectTransform.localPosition = new Vector3(-192, -158);

                    ProceduralImage leftCenterBoard = Util.MakeProceduralImage<FreeModifier>("center_box", out FreeModifier modifier2, Image.transform);
                    modifier2.Radius = new Vector4(0, 10, 10, 10);
                    leftCenterBoard.color = leftBoard.color;
                    leftCenterBoard.rectTransform.sizeDelta = new Vector2(724, 298);
                    leftCenterBoard.rectTransform.localPosition = new Vector3(0, -373, 0);   
                    
                    Vector3 localPosition = this.Image.rectTransform.localPosition;
                    localPosition.y += 240;
                    this.Image.rectTransform.localPosition = localPosition;
                    break;
                } 

                case "right":
                {
                    ProceduralImage rightBoard = Util.MakeProceduralImage<OnlyOneEdgeModifier>("right_box", out OnlyOneEdgeModifier modifier1, Image.transform);
                    modifier1.Radius = 10;
                    modifier1.Side = OnlyOneEdgeModifier.ProceduralImageEdge.Top;
                    rightBoard.color = new Color(64 / 255.0f, 88 / 255.0f, 92 / 255.0f);
                    rightBoard.rectTransform.sizeDelta = new Vector2(340, 133);
                    rightBoard.rectTransform.localPosition = new Vector3(192, -158);

                    ProceduralImage rightCenterBoard = Util.MakeProceduralImage<FreeModifier>("center_box", out FreeModifier modifier2, Image.transform);
                    modifier2.Radius = new Vector4(10, 0, 10, 10);
                    rightCenterBoard.color = rightBoard.color;
                    rightCenterBoard.rectTransform.sizeDelta = new Vector2(724, 298);
                    rightCenterBoard.rectTransform.localPosition = new Vector3(0, -373, 0);    
                    
                    Vector3 localPosition = this.Image.rectTransform.localPosition;
                    localPosition.y += 240;
                    this.Image.rectTransform.localPosition = localPosition;
                    break;
                } 

                default:
                {
                    this.Image.sprite = null;
                    this.Image.enabled = false;
                    this.Image.color = new Color(170/255f, 170/255f, 170/255f);
                    this.Image.rectTransform.sizeDelta = new Vector2(241, 1);
                    Image centerLine = Util.MakeComponent<Image>("center", Image.transform);
                    centerLine.sprite = Resources.Load<Sprite>("images/broken_line_V");
                    centerLine.type = Image.Type.Tiled;
                    centerLine.color = new Color(170/255f, 170/255f, 170/255f);
                    centerLine.rectTransform.sizeDelta = new Vector2(2, 53);
                    centerLine.rectTransform.localPosition = new Vector3(0, -26, 0);

                    Image bottomLine = Util.MakeComponent<Image>("bottom", Image.transform);
                    bottomLine.sprite = Resources.Load<Sprite>("images/broken_line_H");
                    bottomLine.type = Image.Type.Tiled;
                    bottomLine.color = this.Image.color;
                    bottomLine.rectTransform.sizeDelta = new Vector2(380, 2);
                    bottomLine.rectTransform.localPosition = new Vector3(0, -53, 0);

                    Image leftLine = Util.MakeComponent<Image>("left", Image.transform);
                    leftLine.sprite = Resources.Load<Sprite>("images/broken_line_V");
                    leftLine.type = Image.Type.Tiled;
                    leftLine.color = this.Image.color;
                    leftLine.rectTransform.sizeDelta = new Vector2(1, 39);
                    leftLine.rectTransform.localPosition = new Vector3(-190, -72);

                    Image rightLine = Util.MakeComponent<Image>("right", Image.transform);
                    rightLine.sprite = Resources.Load<Sprite>("images/broken_line_V");
                    rightLine.type = Image.Type.Tiled;
                    rightLine.color = this.Image.color;
                    rightLine.rectTransform.sizeDelta = new Vector2(2, 39);
                    rightLine.rectTransform.localPosition = new Vector3(190, -72);
                    break;
                }
            }
        }
        else if (sprite.name == "top_bar")
        {
            // Only the Image child is deactivated; the rest of SetImage still positions the object
            // and wires clicks.
            this.Image.gameObject.SetActive(false);
        }
        else if (sprite.name == "precheck_title" || sprite.name == "guess_and_check_title" || sprite.name == "basic_test_title")
        {
            // Title sprites become a black box 150 high, 560 wide, or 650 for
            // "guess_and_check_title". The label shows a fixed English title at size 64, bold.
            string text = "";
            float titleWidth = 560;
            switch (sprite.name)
            {
                case "precheck_title": text = "Pre-Check"; break;
                case "guess_and_check_title": text = "Guess & Check"; titleWidth = 650; break;
                case "basic_test_title": text = "Basic Test"; break;
            }
            this.Image.rectTransform.sizeDelta = new Vector2(titleWidth, 150);
            this.Image.color = Color.black;

            this.Label.text = text;
            this.Label.fontSize = 64;
            this.Label.fontStyle = FontStyle.Bold;
        }
        else if (sprite.name == "precheck_card" || sprite.name == "precheck_card_transparent")
        {
            // Cards use the rounded rectangle at 350x80. Horizontal size fitting is switched off
            // so best fit can shrink the text into 65% of the width: 350 * 0.65 = 227.5 by 80,
            // with at most size 30.
            this.Image.sprite = Resources.Load<Sprite>("images/rounded_sqaure1");
            this.Image.color = new Color(37 / 255.0f, 41 / 255.0f, 53 / 255.0f);
            this.Image.rectTransform.sizeDelta = new Vector2(350, 80);

            var sizeFitters = this.Label.GetComponents<ContentSizeFitter>();
            for (int i = 0; i < sizeFitters.Length; ++i)
            {
                sizeFitters[i].horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            }

            this.Label.resizeTextForBestFit = true;
            var imageSize = this.Image.rectTransform.sizeDelta;

            this.Label.font = Resources.Load<Font>("fonts/SCDream4");
            this.Label.resizeTextMaxSize = 30;
            this.Label.rectTransform.sizeDelta = new Vector2(imageSize.x * 0.65f, imageSize.y);
            this.Label.color = Color.white;
        }
        else
        {
            // The plain path: the sprite's motion and frame are taken from the image path before
            // SetNativeSize, so the native size is taken after the frame has been set.
            this.Image.sprite = sprite;
            Singleton<SpriteManager>.Instance.SetMotion(Image, imagePath.getMotion());
            Singleton<SpriteManager>.Instance.SetFrame(Image, imagePath.getFrame(), true);
            this.Image.SetNativeSize();

            // Matches when an "L" or "R" sits at index 4 or later. For "talk_L", L is at 5, so a
            // 300x150 sprite shrinks to 200x100.
            if (sprite.name.Contains("talk") && (sprite.name.LastIndexOf("L") >= "talk".Length || sprite.name.LastIndexOf("R") >= "talk".Length))
            {
                Vector2 rect = this.Image.rectTransform.sizeDelta;
                this.Image.rectTransform.sizeDelta = new Vector2(rect.x * 2 / 3, rect.y * 2 / 3);
            }
            else if (sprite.name == "sound_icon")
            {
                // sound_icon and okbutton use fixed offsets in place of the tag's revision
                // position.
                revisionPos = new Vector2(89.6f, 55);
            }
            else if (sprite.name == "okbutton")
            {
                revisionPos = new Vector2(500f, 84f);
            }
            else
            {
                revisionPos = tagImage.getRevisionPos();
            }
        }


		// Show and hide effects are added only for a valid first path with a positive delay, and
		// they are named after that path.
		if(tagImage.isValid(0))
		{
			if(tagImage.getDelay_Start()>0)
			{
				Singleton<EffectManager>.Instance.AddEffect<ShowEffect>(gameObject).Init(tagImage.getImagePath(0).getPath(), tagImage.getDelay_Start());
			}

			if(tagImage.getDelay_End()>0)
			{
				Singleton<EffectManager>.Instance.AddEffect<HidingEffect>(gameObject).Init(tagImage.getImagePath(0).getPath(), tagImage.getDelay_End());
			}
		}

        

	    Position position = tagImage.getPosition();
		// A tag without a position is placed at (500, 500) with no size limits.
		if(position==null)
			position = new Position(500, 500);

		MinMaxInt height = position.getHeight();
		MinMaxInt width = position.getWidth();

		// Null when there is no limit. A null int? makes the "> 0" tests below false, so that
		// limit is skipped.
		int? minHeightReal = (height == null || height.getMin() == null) ? null : (int)getRealy((int)height.getMin());
        int? maxHeightReal = (height == null || height.getMax() == null) ? null : (int)getRealy((int)height.getMax());

        // 높이 
		float scaley =1; 
        // Scales up an image shorter than the minimum; for example, height 50 with min 200 gives
        // scaley 4. For "black_50t" the rect height changes instead of the transform scale.
        if (minHeightReal != null && minHeightReal > 0 && Image.rectTransform.sizeDelta.y < (float)minHeightReal)
        {
            scaley = (float)minHeightReal / Image.rectTransform.sizeDelta.y;
			if (sprite.name == "black_50t")
			{
				this.Image.rectTransform.sizeDelta = new Vector2(this.Image.rectTransform.sizeDelta.x, this.Image.rectTransform.sizeDelta.y * scaley);
			}
			else
			{
            	Util.SetScaleY(transform, scaley);
			}
        }
        // Compares the rect height, which only "black_50t" changed above. For other sprites, a max
        // check that passes replaces the scale set by the min check; for example, height 300 with
        // max 200 gives 0.667.
        if (maxHeightReal != null && maxHeightReal > 0 && Image.rectTransform.sizeDelta.y > (float)maxHeightReal)
        {
            scaley = (float)maxHeightReal / Image.rectTransform.sizeDelta.y;
			if (sprite.name == "black_50t")
			{
				this.Image.rectTransform.sizeDelta = new Vector2(this.Image.rectTransform.sizeDelta.x, this.Image.rectTransform.sizeDelta.y * scaley);
			}
			else
			{
            	Util.SetScaleY(transform, scaley);
			}	
        }

		// Width limits work like the height limits, converted through getRealx.
		int? minWidthReal = (width == null || width.getMin()==null) ? null: (int)getRealx((int)width.getMin());
		int? maxWidthReal = (width == null || width.getMax()==null) ? null : (int)getRealx((int)width.getMax());

        // 너비 
        float scalex = 1;
        if (minWidthReal != null && minWidthReal > 0 && Image.rectTransform.sizeDelta.x < (float)minWidthReal)
        {
            scalex = (float)minWidthReal / Image.rectTransform.sizeDelta.x;
			if (sprite.name == "black_50t")
			{
				this.Image.rectTransform.sizeDelta = new Vector2(this.Image.rectTransform.sizeDelta.x * scalex, this.Image.rectTransform.sizeDelta.y);
			}
			else
			{
            	Util.SetScaleX(transform, scalex);
			}
        }
        if (maxWidthReal != null && maxWidthReal > 0 && Image.rectTransform.sizeDelta.x > (float)maxWidthReal)
        {
            scalex = (float)maxWidthReal / Image.rectTransform.sizeDelta.x;
			if (sprite.name == "black_50t")
			{
				this.Image.rectTransform.sizeDelta = new Vector2(this.Image.rectTransform.sizeDelta.x * scalex, this.Image.rectTransform.sizeDelta.y);
			}
			else
			{
				Util.SetScaleX(transform, scalex);
			}	
        } 

		// Keeps the aspect ratio unless the position is full; for example, scales of 2 and 0.5
		// both become 0.5.
		if(!position.IsFull())
		{
			float scale = Math.Min(transform.localScale.x, transform.localScale.y);
            Util.SetScaleXY(transform, scale, scale);
		}


        // Offsets the converted point by half the scaled size times the align direction, then adds
        // the revision. For example, with direction 1, width 200 and scale 1, x = realX - 100 +
        // revision.x. This uses the scale set above, so the size limits must run first.
        Util.SetLocalPosition(transform, getRealx(position.getX()) - tagImage.getAlign_Halign().getDirection()*Image.rectTransform.sizeDelta.x * transform.localScale.x/2 + revisionPos.x,
                                        getRealy(position.getY()) - tagImage.getAlign_Valign().getDirection()*Image.rectTransform.sizeDelta.y * transform.localScale.y/2 + revisionPos.y);


        // The target is the scaled image size plus getRealBorder. For example, width 100 at scale
        // 2 with border 10 gives 210; with a 4-wide white sprite, the local x scale is 210 / 4 / 2
        // = 26.25.
        if (tagImage.getBorder() > 0)
		{
			White.gameObject.SetActive(true);
			White.sprite = Scenegleton<ResManager>.Instance.systemWhite;
			White.SetNativeSize();

			int borderWidth = (int) ((Image.rectTransform.sizeDelta.x * transform.localScale.x) + (int) getRealBorder(tagImage.getBorder()));
			int borderHeight = (int) ((Image.rectTransform.sizeDelta.y * transform.localScale.y) + (int) getRealBorder(tagImage.getBorder()));

			Util.SetScaleXY(White.transform, borderWidth / White.rectTransform.sizeDelta.x / transform.localScale.x,
					borderHeight / White.rectTransform.sizeDelta.y / transform.localScale.y);
		}



        
        // Four or more image paths move animationIdx from its initial -1 to 0.
        if(tagImage.getImagePaths().Count >= 4)
        {
            animationIdx = 0;
        } 


		if(tagImage.getEffectList() != null)
		{
			// Effects are checked one by one with separate ifs, so each entry is tested against
			// every type. Later entries can overwrite fields set by earlier ones.
			foreach(Effect effect in tagImage.getEffectList())
			{
				if(effect!=null)
				{
					if(effect.equals(EffectType.BUTTON))
					{
						isEffectButton = true;
					}
                    
                    if(effect.equals(EffectType.BLINK))
                    {
                        Singleton<EffectManager>.Instance.AddEffect<BlinkEffect>(gameObject).Init(EFFECT_NAME_BLINK, 20, 60, 30);
                    }

                    // Shuttle params 1 and 2 are the x and y moves and param 3 is the speed, 1 by
                    // default. The origin is recorded after this loop.
                    if(effect.equals(EffectType.SHUTTLE))
                    {
                        isEffectShuttle = true;
                        shuttle_paramx = SignedFloat.parse(effect.getParam(1));
                        shuttle_paramy = SignedFloat.parse(effect.getParam(2));
                        shuttle_speed = StringUtils.parseInt(effect.getParam(3), 1);
                    }

                    if(effect.equals(EffectType.FRAME_ANI))
                    {
                        isEffectAnimation = true;
                        animation_motion = StringUtils.parseInt(effect.getParam(1), 0);
                        animation_frame_speed = StringUtils.parseFloat(effect.getParam(2), 1f);
                        animation_loop_cnt = StringUtils.parseInt(effect.getParam(3), 10);
                        animation_wait = StringUtils.parseInt(effect.getParam(4), 0);

                        Singleton<SpriteManager>.Instance.SetMotion(Image, animation_motion);
                        Singleton<EffectManager>.Instance.AddEffect<FrameLoopEffect>(Image.gameObject).Init("frame", animation_frame_speed, animation_loop_cnt, animation_wait);
                    }

                    if(effect.equals(EffectType.SHUTTLE))
                    {
                        isEffectShuttle = true;
                        shuttle_paramx = SignedFloat.parse(effect.getParam(1));
                        shuttle_paramy = SignedFloat.parse(effect.getParam(2));
                        shuttle_speed = StringUtils.parseInt(effect.getParam(3), 1);
                    }

					// The offsets are computed from the current position. The object jumps to the
					// start and a MoveEffect brings it back to where the layout put it. Time
					// defaults to 1 and delay to 0; nothing happens unless both x and y parse.
					if(effect.equals(EffectType.MOVE_FROM))
					{
						SignedFloat from_x = SignedFloat.parse(effect.getParam(1));
						SignedFloat from_y = SignedFloat.parse(effect.getParam(2));
						int time = StringUtils.parseInt(effect.getParam(3), 1);
						float delay = StringUtils.parseFlo(effect.getParam(4), 0);

						if(from_x!=null && from_y!=null)
						{
							float start_x = from_x.caculate(Util.GetX(transform));
							float start_y = from_y.caculate(Util.GetY(transform));

                            float end_x = Util.GetX(transform);
                            float end_y = Util.GetY(transform);

							Util.SetLocalPosition(transform, start_x, start_y);
							Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init("move_from",end_x, end_y, time, delay);
						}
					}

					if(effect.equals(EffectType.ZOOM_MOVE_FROM))
					{
						SignedFloat from_x = SignedFloat.parse(effect.getParam(1));
						SignedFloat from_y = SignedFloat.parse(effect.getParam(2));
                        SignedFloat from_scalex = SignedFloat.parse(effect.getParam(3));
						SignedFloat from_scaley = SignedFloat.parse(effect.getParam(4));
						int time = StringUtils.parseInt(effect.getParam(5), 1);

						// Only x and y are needed; a missing scale keeps the current one.
						if(from_x!=null && from_y!=null)
						{
							float start_x = from_x.caculate(Util.GetX(transform));
							float start_y = from_y.caculate(Util.GetY(transform));
							float start_scalex = (from_scalex != null ? from_scalex.caculate(transform.localScale.x) : transform.localScale.x);
							float start_scaley = (from_scaley != null ? from_scaley.caculate(transform.localScale.y) : transform.localScale.y);
							
							float end_x = Util.GetX(transform);
							float end_y = Util.GetY(transform);
							float end_scalex = transform.localScale.x;
							float end_scaley = transform.localScale.y;

							Util.SetLocalPosition(transform, start_x, start_y);
							Util.SetScaleXY(transform, start_scalex, start_scaley);

							// Debug output of the parsed offsets and of the start values just
							// applied.
							print("zoom_move_from.from_X=" + from_x);
							print("zoom_move_from.from_Y=" + from_y);
							print("zoom_move_from.getX()=" + Util.GetX(transform));
							print("zoom_move_from.getY()=" + Util.GetY(transform)); 
							print("zoom_move_from.getScalex()=" + transform.localScale.x);
							print("zoom_move_from.getScaley()=" + transform.localScale.y);

							Singleton<EffectManager>.Instance.AddEffect<ZoomMoveEffect>(gameObject).Init("zoom_move_from", end_x, end_y, end_scalex, end_scaley, time);
						}
					}
				}
			}

            // The angle is read only inside the effect-list check, so a tag with no effect list is
            // never rotated.
            float? rotate = tagImage.getAngle();
            if(rotate!=null)
            {
                Util.SetAngle(transform, ((float)rotate));
            }
        }

        // Recorded after the move effects. If a MOVE_FROM also ran, this is its start position,
        // because the object jumped there first.
        if(isEffectShuttle) 
        {
            shuttle_ox = Util.GetX(transform);
            shuttle_oy = Util.GetY(transform);
        }

        // The element is clickable when it has set-vars, a media next page, click medias or a
        // click page. Set-vars make it a Toggle; anything else makes it a Button.
        List<SetVar> setvar_list = tagImage.getClickSetVars();
        bool isToggle = (setvar_list != null && setvar_list.Count > 0);
		if (isToggle || tagImage.getMediaNextPage() != null || tagImage.getClickMedias() != null || tagImage.getClickPage() != null)
		{
            Selectable select;
            if(isToggle)
            {
                select = gameObject.AddComponent<Toggle>();
            }
            else
            {
                select = gameObject.AddComponent<Button>();
            }
            select.targetGraphic = this.Image;
            // Unity's built-in transition is turned off; SetButton sets any sprite swap or toggle
            // graphic.
            select.transition = Selectable.Transition.None;

            // With the button effect, frame 1 of the current image is the pressed or toggled
            // sprite. Otherwise the second image path is loaded for it, and with neither the
            // selectable gets no sprite.
            if(isEffectButton)
            {
                frame = Singleton<SpriteManager>.Instance.GetFrameSprite(Image, 1);
                SetButton(select, frame);
            }
            else if (tagImage.getImagePath(1)!=null)
            {
                Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(1).getPath(), true, pageName, DateTime.Now, false, delegate (Sprite spr)
                {
                    frame = spr;

                    // A Toggle that starts selected writes each SetVar's getValue right away.
                    // SetButton sets isOn before adding its listener, so doToggle does not run for
                    // this initial state.
                    if (isToggle && tagImage.getSelected())
                    {
                        foreach (SetVar setvar in setvar_list)
                        {
                            TagPlayer.getInstance().setVar(setvar.getVar(), setvar.getValue());
                        }
                    }

                    SetButton(select, frame, tagImage.getSelected());
                });
            }
            else
            {
                SetButton(select, null);
            }
        }
        else
        {
            // A non-clickable sound_icon gets its own Button, which plays a nearby
            // TagSoundObject's audio.
            if(imagePath.getPath().Contains("sound_icon"))
            {
                AudioSource source = null;
                Button button = gameObject.AddComponent<Button>();
                button.transition = Selectable.Transition.None;
                bool soundSetted = false;
                button.onClick.AddListener(delegate ()
                {
                    // The search runs on each click until it succeeds. It lists TagObjects under
                    // LearnObjects in hierarchy order and finds the last image with a click page.
                    // If this object comes before that image and the image is active, the
                    // AudioSource of the first TagSoundObject after this object is cached, and
                    // later clicks only replay it.
                    if(!soundSetted)
                    {
                        List<TagObject> tagObjs = new List<TagObject>(Screenton<ScreenLearn>.Instance.LearnObjects.GetComponentsInChildren<TagObject>());
                        int lastClickPageImageIdx = tagObjs.FindLastIndex(
                            (TagObject tagObj)=> {
                                if(!(tagObj is TagImageObject))
                                {
                                    return false;
                                }
                                TagImage tagImage = (tagObj as TagImageObject).getTagImage();
                                if(tagImage == null)
                                {
                                    return false;
                                }

                                return tagImage.getClickPage() != null;
                            }
                        );

                        int myIndex = tagObjs.IndexOf(this);
                        if(myIndex < lastClickPageImageIdx && tagObjs[lastClickPageImageIdx].gameObject.activeSelf)
                        {
                            soundSetted = true;
                            int soundObjIdx = tagObjs.FindIndex(
                                myIndex+1,
                                (TagObject tagObj)=> {
                                    return tagObj is TagSoundObject;
                                }
                            );

                            if(soundObjIdx != -1)
                            {
                                source = tagObjs[soundObjIdx].GetComponent<AudioSource>();
                            }
                        }
                    }
                    if (soundSetted && source != null)
                    {
                        print(source.clip.name);
                        source.Play();
                    }
                });
            }
        }

        // Set last, so WaitLoad releases Floating only after the layout, effects and click wiring
        // are all in place.
        loaded = true;
    }

    /// <summary>
    /// Does nothing, not even the base behavior, unless the tag has the FLOATING effect. Otherwise
    /// it defers the base until the sprite has been laid out.
    /// </summary>
    protected override void Floating(NextPageInfo nextPageInfo)
    {
        if (isFloating())
        {
            StartCoroutine(WaitLoad(nextPageInfo));
        }
    }

    private IEnumerator WaitLoad(NextPageInfo nextPageInfo)
    {
        yield return new WaitUntil(() => loaded);
            
        base.Floating(nextPageInfo);
    }
    /// <summary>
    /// Finishes wiring a Toggle or Button. check is the initial on state and is used only for
    /// Toggles.
    /// </summary>
    private void SetButton(Selectable select, Sprite sprite, bool check = false)
    {
        if (select is Toggle)
        {
            Toggle toggle = select as Toggle;
            toggle.toggleTransition = Toggle.ToggleTransition.None;
            if (sprite != null)
            {
                Toggled.gameObject.SetActive(true);
                Toggled.transform.localPosition = Vector3.zero;
                // Quiz result sprites turn Toggled into a colored rounded rectangle that fills its
                // parent. The result icon is added as a hidden child, shown later when the toggle
                // is on.
                if (sprite.name == "quiz_correct" || sprite.name == "quiz_incorrect")
                {
                    Toggled.sprite = Resources.Load<Sprite>("images/rounded_sqaure1");
                    Toggled.type = Image.Type.Sliced;
                    Toggled.color = sprite.name == "quiz_correct" ? new Color(110 / 255f, 197 / 255f, 146 / 255f) : new Color(254 / 255f, 102 / 255f, 102 / 255f);
                    Toggled.rectTransform.anchorMin = new Vector2(0, 0);
                    Toggled.rectTransform.anchorMax = new Vector2(1, 1);
                    Toggled.rectTransform.offsetMin = new Vector2(0, 0);
                    Toggled.rectTransform.offsetMax = new Vector2(0, 0);

                    Image checkImage = Util.MakeComponent<Image>(sprite.name, Toggled.transform);
                    checkImage.sprite = sprite;
                    checkImage.SetNativeSize();
                    checkImage.rectTransform.transform.localPosition = new Vector3(-160, 0, 0);
                    checkImage.gameObject.SetActive(false);
                }
                else if(sprite.name != "precheck_card_selected")
                {
                    Toggled.sprite = sprite;
                }

                toggle.graphic = Toggled;

                // The label goes in front of Toggled, and this whole object goes in front of its
                // siblings.
                Label.transform.SetAsLastSibling();
            }
            transform.SetAsLastSibling();

            // Setting isOn before adding doToggle keeps the initial state from running doToggle,
            // so the children of Toggled are shown by hand here.
            toggle.isOn = check;
            if (check)
            {
                for (int i = 0; i < Toggled.transform.childCount; i++)
                {
                    Toggled.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            toggle.onValueChanged.AddListener(doToggle);
        }
        else
        {
            if (sprite != null)
            {
                // A Button with a sprite swaps to it only while pressed.
                select.transition = Selectable.Transition.SpriteSwap;
                select.spriteState = new SpriteState() { pressedSprite = sprite };
            }
            
            var button = select as Button;
            // onKeyProcessing is added before doClick, so for shuttle buttons it runs first on
            // each click.
            if (isEffectShuttle)
            {
                button.onClick.AddListener(onKeyProcessing);
            }
            button.onClick.AddListener(doClick);
        }
    }
    public TagImage getTagImage()
    {
        return tagImage;
    }
    public override string ToString()
    {
        if(tagImage==null)
            return null;
        return tagImage.ToString();
    }

    bool cannotClick;
    /// <summary>
    /// Stops the click audio if it is playing, then stops this object's delayed-audio effects. Both
    /// steps are skipped when no AudioSource has been created yet.
    /// </summary>
    public override void stopPlayer()
    {
        if(mplayer != null)
        {
            try
            {
                if (mplayer.isPlaying)
                {
                    mplayer.Stop();
                }
            }
            catch(InvalidOperationException e)
            {
                // RecordTest -> GoButton 클릭 후, gameObject를 Destroy 하면 발생하는 에러
                // (Destroy되었기 때문에 mplayer가 사라져서 에러남)
            }

            foreach (JEffect jeffect in Singleton<EffectManager>.Instance.GetEffectList(gameObject))
            {
                if(jeffect is AudioPlayDelayEffect)
                {
                    jeffect.stop();
                }
            }
        }
    }




    bool isEffectButton;
    /// <summary>
    /// Created by readyAndPlay when the first clip loads, so it stays null until then.
    /// </summary>
    AudioSource mplayer;

    /// <summary>
    /// Updated on each doClick.
    /// </summary>
    DateTime lastKeyPressedTime = DateTime.Now;

    bool isEffectShuttle;
    /// <summary>
    /// Shuttle origin, recorded at the end of SetImage and used by the return move.
    /// </summary>
    float shuttle_ox = 0, shuttle_oy = 0;
    SignedFloat shuttle_paramx = null, shuttle_paramy = null;
    float shuttle_speed = 0;
    public const string EFFECT_NAME_SHUTTLE_GO = "shuttle_go";
    public const string EFFECT_NAME_SHUTTLE_COME = "shuttle_come";

    bool isEffectAnimation;
    int animation_motion = 0;
    float animation_frame_speed = 0;
    int animation_loop_cnt = 0;
    int animation_wait = 0;
    /// <summary>
    /// Stays -1 unless the tag has four or more image paths.
    /// </summary>
    float animationIdx = -1;

    bool isExtensionRecordListen;
    bool isExtensionRecordShadowing;
    bool isExtensionRecordStart;
    bool isExtensionRecordPlay;
    bool isExtensionRecordSave;
    bool isExtensionRecordFinal;

    /// <summary>
    /// Uses the image's frame as the shuttle state. At frame 0 it moves by the shuttle params and
    /// plays the first media. At frame 1 it moves back to the recorded origin and plays the second.
    /// onEffectStop switches the frame when each move ends.
    /// </summary>
    public void onKeyProcessing()
    {
        if(Singleton<SpriteManager>.Instance.GetFrame(Image)==0f)
        {
            JEffect mv = Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init(EFFECT_NAME_SHUTTLE_GO, shuttle_paramx, shuttle_paramy, shuttle_speed).withListener(this);
            triggerToBindList(mv);

            readyAndPlay(PlayOrder.FIRST);
        }
        else if (Singleton<SpriteManager>.Instance.GetFrame(Image) == 1f)
        {
            JEffect mv = Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(gameObject).Init(EFFECT_NAME_SHUTTLE_COME, SignedFloat.parse(shuttle_ox, Util.GetX(transform)), SignedFloat.parse(shuttle_oy, Util.GetY(transform)), shuttle_speed).withListener(this);
            triggerToBindList(mv);
            
            readyAndPlay(PlayOrder.SECOND);
        }
    }

    static List<Toggle> toggles = new List<Toggle>();
    /// <summary>
    /// Listener for Toggle value changes. It plays a random click media unless the element is a
    /// record-listen or shuttle element. It writes set-vars, value when on and value2 when off,
    /// shows or hides Toggled's children, and runs the bulging or zoom effect. With a click page,
    /// it disables every Toggle under LearnObjects before setting the next page.
    /// </summary>
    private void doToggle(bool check)
    {
        if (!isExtensionRecordListen && !isEffectShuttle && tagImage.getClickMedias() != null)
        {
            readyAndPlay(PlayOrder.RANDOM);
        }

        List<SetVar> setvar_list = tagImage.getClickSetVars();
        if (setvar_list!=null && setvar_list.Count > 0)
        {
            string path;
            if (check)
            {
                // The path is only used in the log line below.
                path = tagImage.getImagePath(1).getPath();

                for (int i = 0; i < Toggled.transform.childCount; i++)
                {
                    Toggled.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            else
            {
                path = tagImage.getImagePath(0).getPath();

                for (int i = 0; i < Toggled.transform.childCount; i++)
                {
                    Toggled.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            Log.d(TAG, "tagImage.path=" + path);
            if(setvar_list != null)
            {
                foreach (SetVar setvar in setvar_list)
                {
                    TagPlayer.getInstance().setVar(setvar.getVar(), check ? setvar.getValue() : setvar.getValue2());
                }
            }
        }

        //ifeffect bulging
        if(hasEffect(EffectType.BULDING))
        {
            Singleton<EffectManager>.Instance.AddEffect<MyBulgingEffect>(gameObject).Init(EffectType.BULDING.getName());
        } 
        //ifeffect zoom
        else if(hasEffect(EffectType.ZOOM_AUDIO))
        {
            Singleton<EffectManager>.Instance.RemoveEffect(gameObject, EffectType.ZOOM_AUDIO.getName());
            // The first original x scale is saved, so repeated zooms reach 1.15 times that scale
            // and do not compound; for example, 1 gives 1.15 each time.
            if(scaleox == 0)
            {
                scaleox = transform.localScale.x;
            }
            Singleton<EffectManager>.Instance.AddEffect<MyZoomSimpleEffect>(gameObject).Init(EffectType.ZOOM_AUDIO.getName(), scaleox * 1.15f, true);
        }

        if (tagImage.getClickPage() != null)
        {
            foreach(Toggle toggle in Screenton<ScreenLearn>.Instance.LearnObjects.GetComponentsInChildren<Toggle>())
            {
                toggle.enabled = false;
            }

            // getToBeNext assigns a value before it returns, so .Value cannot throw here.
            TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getClickPage().getPageid(), getToBeNext().Value));
        }
    }

    float scaleox = 0;
    bool clicked;
    bool translated;
    /// <summary>
    /// Handles a Button click. A blocked clickable shows its error toast. Elements with an input
    /// mode do nothing here. Otherwise it shows a translation overlay, plays an mp4, or plays click
    /// media, toggles set-vars and runs effects, and may set the next page.
    /// </summary>
    private void doClick()
    {
        if (tagImage == null)
            return;

        Log.d(TAG, "============");

        lastKeyPressedTime = DateTime.Now;

        // Computed even when the clickable is null, because the branch conditions below use it in
        // both the blocked and allowed cases.
        bool isok = TagPlayer.getInstance().isOK(tagImage.getClickable());
        if (tagImage.getClickable() != null && tagImage.getClickable().isValid() && !isok && tagImage.getClickableError() != null)
        {
            Scenegleton<NativePlugin>.Instance.Toast(tagImage.getClickableError(), false);
        }
        else if (tagImage.getInputMode() == null)
        {
            if (tagImage.getClickable() == null || !tagImage.getClickable().isValid() || isok)
            {
                MsgBox messagebox = tagImage.getMsgbox();
                // A "TRANSLATION" click with three or more medias works only once per object. It
                // adds a black overlay and a floating white text of media 2, with '^'-marked parts
                // in yellow; both are kept in TransObjects. Then it brings the left and right
                // buttons to the front.
                if (tagImage.getClickMediaSize() >= 3 && tagImage.getClickMedia(0) == "TRANSLATION")
                {
                    if (!translated)
                    {
                        translated = true;
                        TagImageObject[] imgObjs = Array.FindAll(Screenton<ScreenLearn>.Instance.LearnObjects.GetComponentsInChildren<TagImageObject>(), 
                            delegate (TagImageObject obj) { return obj.Image.sprite.name == "leftbutton" || obj.Image.sprite.name == "rightbutton"; });
                        Screenton<ScreenLearn>.Instance.TransObjects.Add(TagObject.makeInstance(new TagImage("sys_images/bg_black_50.png").withPosition(new Position(500, 500, 1000, 200, true)), pageName, DateTime.Now).gameObject);
                        TagObject translationObj = TagObject.makeInstance(new TagText(StringUtils.SetColorTag(tagImage.getClickMedia(2), '^', "#FFFF00")).withPosition(500, 500).withAlign(Halign.CENTER).withFont(60).addEffect(EffectType.FLOATING), pageName, DateTime.Now);
                        Screenton<ScreenLearn>.Instance.TransObjects.Add(translationObj.gameObject);
                        (translationObj as TagTextObject).Label.color = Color.white;

                        for (int i = 0; i < imgObjs.Length; i++)
                        {
                            imgObjs[i].transform.SetAsLastSibling();
                        }
                    }
                }
                else
                {
                    string url = tagImage.getClickMedia(0);
                    // An mp4 first media with a media next page stores the movie name with that
                    // page id. It plays the video through an AudioPlayDelayEffect once getVideo
                    // returns a non-null result.
                    if (url != null && url.ToLower().EndsWith(".mp4") && tagImage.getMediaNextPage() != null)
                    {
                        Singleton<MovieNameStorage>.Instance.setMovieName(url, tagImage.getMediaNextPage().getPageid());

                        Log.d(TAG, "Click Video : url=" + url);
                        Scenegleton<ResManager>.Instance.getVideo(url, (string result) => {
                            if(result != null)
                            {
                                Singleton<EffectManager>.Instance.AddEffect<AudioPlayDelayEffect>(gameObject).Init(url, result, 0, true, "MOVIE", Singleton<MovieNameStorage>.Instance.getMovieName()).withListener(this);
                            }
                        });
                    }
                    else
                    {
                        if (!isExtensionRecordListen && !isEffectShuttle && tagImage.getClickMedias() != null)
                        {
                            readyAndPlay(PlayOrder.RANDOM);
                        }

                        List<SetVar> setvar_list = tagImage.getClickSetVars();
                        if (setvar_list!=null && setvar_list.Count > 0)
                        {
                            // The first click turns check on and writes getValue; the next writes
                            // getValue2, and so on.
                            check = !check;

                            string path;
                            if (check)
                            {
                                path = tagImage.getImagePath(1).getPath();
                            }
                            else
                            {
                                path = tagImage.getImagePath(0).getPath();
                            }

                            Log.d(TAG, "tagImage.path=" + path);
                            
                            if(setvar_list != null)
                            {
                                foreach (SetVar setvar in setvar_list)
                                {
                                    TagPlayer.getInstance().setVar(setvar.getVar(), check ? setvar.getValue() : setvar.getValue2());
                                }
                            }
                        }

                        //ifeffect bulging
                        if(hasEffect(EffectType.BULDING))
                        {
                            Singleton<EffectManager>.Instance.AddEffect<MyBulgingEffect>(gameObject).Init(EffectType.BULDING.getName());
                        } 
                        //ifeffect zoom
                        else if(hasEffect(EffectType.ZOOM_AUDIO))
                        {
                            Singleton<EffectManager>.Instance.RemoveEffect(gameObject, EffectType.ZOOM_AUDIO.getName());
                            if(scaleox == 0)
                            {
                                scaleox = transform.localScale.x;
                            }
                            Singleton<EffectManager>.Instance.AddEffect<MyZoomSimpleEffect>(gameObject).Init(EffectType.ZOOM_AUDIO.getName(), scaleox * 1.15f, true);
                        }

                        if (tagImage.getClickPage() != null)
                        {
                            // Translation overlays are destroyed and the list cleared before the
                            // page change is requested.
                            if (Screenton<ScreenLearn>.Instance.TransObjects.Count > 0)
                            {
                                for (int i = 0; i < Screenton<ScreenLearn>.Instance.TransObjects.Count; i++)
                                {
                                    DestroyImmediate(Screenton<ScreenLearn>.Instance.TransObjects[i]);
                                }
                                Screenton<ScreenLearn>.Instance.TransObjects.Clear();
                            }

                            TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getClickPage().getPageid(), getToBeNext().Value));
                        }
                    }
                }
            }
        }

        Log.d(TAG, "var.studycheck.cnt=" + TagPlayer.getInstance().getVarInt("var.studycheck.cnt", 0));
        clicked = false;
    }

    /// <summary>
    /// Preloads every non-null image path under the lock, passing true and no callback, with the
    /// current time as the start.
    /// </summary>
    public override void loadResources()
    {
        lock (lockObject)
        {
            for (int i = 0; i < tagImage.getImagePaths().Count; i++)
            {
                if (tagImage.getImagePath(i) != null)
                {
                    Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(i).getPath(), true, pageName, DateTime.Now, true, null);
                }
            }
        }
    }

    private bool? toBeNext;
    private bool? floating;
    private List<object> unusedList;
    private bool movieReplay;

    /// <summary>
    /// Caches whether the tag has BUTTON_LEFT; the cached value becomes the second argument of each
    /// NextPageInfo built from a click page.
    /// </summary>
    private bool? getToBeNext()
    {
        if (!toBeNext.HasValue)
        {
            toBeNext = hasEffect(EffectType.BUTTON_LEFT) ? true : false;
        }

        return toBeNext;
    }

    /// <summary>
    /// Creates the list on first use.
    /// </summary>
    private void addUnused(object obj)
    {
        if (unusedList == null) unusedList = new List<object>();
        unusedList.Add(obj);
    }

    public override List<Effect> pickEffectList()
    {
        return tagImage.getEffectList();
    }

    /// <summary>
    /// The FLOATING check is cached on the first call; later changes to the effect list are not
    /// seen.
    /// </summary>
    public override bool isFloating()
    {
        if (!floating.HasValue)
        {
            floating = hasEffect(EffectType.FLOATING) ? true : false;
        }
        return floating.Value;
    }
    /// <summary>
    /// Handles the end of effects that list this object as listener, choosing a branch by effect
    /// type and name. It returns false in every branch.
    /// </summary>
    public bool onEffectStop(JEffect jeffect, string command)
    {
        Log.d(TAG, "effect_stopped  (jeffect=" + jeffect.getName() + ")");
        // The end of a "clicking" timer restores the first image and starts a "clickaction" timer,
        // which is handled by the next branch.
        if (jeffect is TimerEffect && jeffect.getName().Equals("clicking"))
        {
            Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(0).getPath(), true, pageName, DateTime.Now, false, delegate (Sprite sprite)
            {
                this.Image.sprite = sprite;
            });
            Singleton<EffectManager>.Instance.AddEffect<TimerEffect>(gameObject).Init("clickaction", 300).withListener(this);
        }
        else if (jeffect is TimerEffect && jeffect.getName().Equals("clickaction"))
        {
            // Restores the first image. With set-vars it writes each getValue; in the else branch
            // the list is null or empty, so its loop writes nothing. A click page then sets the
            // next page.
            List<SetVar> setvar_list = tagImage.getClickSetVars();
            if(setvar_list!=null && setvar_list.Count > 0)
            {
                Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(0).getPath(), true, pageName, DateTime.Now, false, delegate (Sprite sprite)
                {
                    this.Image.sprite = sprite;
                });

                if(setvar_list != null)
                {
                    foreach (SetVar setvar in setvar_list)
                    {
                        TagPlayer.getInstance().setVar(setvar.getVar(), setvar.getValue());
                    }
                }
            }

            else
            {
                Scenegleton<ResManager>.Instance.getJSpriteFromDynamic(tagImage.getImagePath(0).getPath(), true, pageName, DateTime.Now, false, delegate (Sprite sprite)
                {
                    this.Image.sprite = sprite;
                });

                if(setvar_list != null)
                {
                    foreach (SetVar setvar in setvar_list)
                    {
                        TagPlayer.getInstance().setVar(setvar.getVar(), setvar.getValue2());
                    }
                }
            }

            if (tagImage.getClickPage() != null)
            {
                TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getClickPage().getPageid(), getToBeNext().Value));
            }
        }
        else if (jeffect is TimerEffect && jeffect.getName().Equals(EFFECT_INPUT)) //inputnext
        {
            // The input timer ends by going to the input next page, if one is set.
            if (tagImage.getInputNextPage() != null)
            {                
                TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(tagImage.getInputNextPage(), true));
            }
        }
        else if(jeffect is AudioPlayDelayEffect)
        {
            // When the click audio ends, the ZOOM_AUDIO zoom-in is replaced by a zoom back to the
            // scale that doToggle or doClick saved.
            if(hasEffect(EffectType.ZOOM_AUDIO))
            {
                Singleton<EffectManager>.Instance.RemoveEffect(gameObject, EffectType.ZOOM_AUDIO.getName());
                Singleton<EffectManager>.Instance.AddEffect<MyZoomSimpleEffect>(gameObject).Init(EffectType.ZOOM_AUDIO.getName(), scaleox, false);
            }
        }
        else if(jeffect is MyZoomSimpleEffect) 
        {
            if (!(jeffect as MyZoomSimpleEffect).isZoomIn())
            {
                Debug.Log("EFFECT STOP");
            }
        }
        else if(jeffect.hasName(EFFECT_NAME_SHUTTLE_GO))
        {
            print("EFFECT_NAME_SHUTTLE_GO end");
            // A finished go move sets frame 1 and a finished come move sets frame 0, which is the
            // state onKeyProcessing reads.
            Singleton<SpriteManager>.Instance.SetFrame(Image, 1f, true);
        }
        else if(jeffect.hasName(EFFECT_NAME_SHUTTLE_COME))
        {
            print("EFFECT_NAME_SHUTTLE_COME end");
            Singleton<SpriteManager>.Instance.SetFrame(Image, 0f, true);
        }

        return false;
    }

    public override string pickID()
    {
        if (tagImage == null)
            return null;
        return tagImage.getID();
    }

    public override string pickBindID()
    {
        if (tagImage == null)
            return null;
        return tagImage.getBindID();
    }

    /// <summary>
    /// Returns 0 with no tag or no layer; otherwise it uses the layer number's Value.
    /// </summary>
    public override int pickLayer()
    {
        if (tagImage == null || tagImage.getLayer()==null)
            return 0;
        return tagImage.getLayer().getLayerNum().Value;
    }

    public string pickInputMode()
    {
        if (tagImage == null)
            return null;
        return tagImage.getInputMode();
    }

    /// <summary>
    /// Only the first group counts; isInGroup compares its name with case-sensitive Equals and is
    /// false for a null group or name.
    /// </summary>
    public Group pickGroup()
    {
        if (tagImage == null)
            return null;
        return tagImage.getGroup(0);
    }

    public bool isInGroup(string groupName)
    {
        Group group = pickGroup();
        return group != null && group.getName()!=null && group.getName().Equals(groupName);
    }

    /// <summary>
    /// Registers this object as listener, so the end of the audio reaches onEffectStop.
    /// </summary>
    public void play(AudioSource mplayer, string url)
    {
        Singleton<EffectManager>.Instance.AddEffect<AudioPlayDelayEffect>(gameObject).Init(url, mplayer, 0).withListener(this);
    }

    private void readyAndPlay(PlayOrder playOrder)
    {
        lock (lockObject)
        {
            // FIRST matches none of the branches below, so it keeps index 0. SECOND with one media
            // gives 0; THIRD with two medias gives 1; RANDOM gives 0 to size-1, since the integer
            // Range excludes its upper bound. "TRANSLATION" with three or more medias gives 1
            // whatever the order.
            int mediaIdx = 0;
            int mediaSize = tagImage.getClickMediaSize();
            if (mediaSize > 0)
            {
                if (tagImage.getClickMedia(0) == "TRANSLATION" && mediaSize >= 3)
                {
                    mediaIdx = 1;
                }
                else if (playOrder == PlayOrder.RANDOM)
                {
                    mediaIdx = UnityEngine.Random.Range(0, mediaSize);
                }
                else if (playOrder == PlayOrder.SECOND)
                {
                    mediaIdx = mediaSize < 2 ? 0 : 1;
                }
                else if (playOrder == PlayOrder.THIRD)
                {
                    mediaIdx = mediaSize >= 3 ? 2 : mediaSize - 1;
                }

                // The old clip is cleared before the async load. The AudioSource is created on the
                // first clip that loads, and a null clip plays nothing.
                if (this.mplayer != null)
                {
                    this.mplayer.clip = null;
                }

                Scenegleton<ResManager>.Instance.getMediaPlayerFromDynamic(tagImage.getClickMedia(mediaIdx), true, pageName, DateTime.Now, delegate (AudioClip clip)
                {
                    if (clip != null)
                    {
                        if (this.mplayer == null)
                        {
                            this.mplayer = gameObject.AddComponent<AudioSource>();
                        }
                        this.mplayer.clip = clip;
                        play(this.mplayer, tagImage.getClickMedia(mediaIdx));
                    }
                });
            }
        }
    }

    /// <summary>
    /// Which click media readyAndPlay picks; see the mapping there.
    /// </summary>
    private enum PlayOrder
    {
        RANDOM,
        FIRST,
        SECOND,
        THIRD
    }
}
