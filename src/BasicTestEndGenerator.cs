/*
 * Builds the closing page of the basic test: background, optional title, result sound, then one of
 * two endings. Coming from study check, it shows a selection-finished message and a close button
 * that leads to the study-check page. Otherwise it adds the optional subtitle, a finished message,
 * an OK button that goes back, and command B. The message language follows options.isKorean().
 */
using UnityEngine;

public class BasicTestEndGenerator : DataGenerator
{
	private TagWriterOptions options = null;
	private string title = null, subtitle = null;
	public BasicTestEndGenerator(TagWriterOptions options, string title, string subtitle)
	{
		this.options = options;
		this.title = title;
		this.subtitle = subtitle;
	}
	public override string toGenInternal()
	{
		TagPage page = new TagPage("basictest.end");
		page.add(new TagImage("images/learning_bg.png"));
		if (title != null) page.add(new TagText(title).withPosition(500, 340).withFont(63, "silver"));
		page.add(new TagSound("sys_audios/effect_result.mp3"));
		if (options != TagWriterOptions.FROM_STUDYCHECK)
		{
			if (subtitle != null) page.add(new TagText(subtitle).withPosition(500, 500).withFont(42, "silver"));
			page.add(new TagText(options.isKorean() ? "학습이  모두 종료되었습니다." : "学習が終了しました。").withPosition(500, 660).withFont(42, "gray"));
			page.add(new TagImage("sys_images/okbutton.png").withClickPage("$back").withPosition(500, 800));
			page.add(new TagCommand("B"));
		}
		else
		{
			page.add(new TagText(options.isKorean() ? "선택한 단어학습이 모두 종료되었습니다." : "選択した単語学習が終了しました。").withPosition(500, 600).withFont(42, "gray"));
			page.addAll(AppTagWriterConf.getCloseButton(AppTagWriterConf.getStudycheckPageName(), 10));
		}
		return new TagWriter(page).toGen();
	}
}
