/*
 * Collects generators in order and joins their scripts into one text under a header line. add
 * generates each script eagerly and hands any star-marked skip-to id back to earlier generators.
 * link then fills every generator's next placeholder with the first page id of the generator after
 * it. toGen builds the linked text once and caches it.
 */
using System.Collections.Generic;

public class DataGeneratorLinker : System.Collections.Generic.List<DataGenerator>
{
	public const string HEADER = "[[LEEDOVOCA 1.0]]";
	private const long serialVersionUID = 1L;
	private string name = null;
	private string linked_string = null;

	public DataGeneratorLinker(string name) : base()
	{
		this.name = name;
	}
	public string getName()
	{
		return name;
	}

	/// <summary>
	/// Each generator gets the first page id of the one after it as its next page and its own skip-to
	/// id; the last one is written out unresolved.
	/// </summary>
	public bool link()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder(HEADER + DataGenerator.lineSeparator + DataGenerator.lineSeparator);
		DataGenerator prevGen = null, gen = null;
		DataGenerator lastGen = (this.Count > 1 ? this[this.Count - 1] : null);
		for (int i = 0; i < this.Count; i++)
		{
			gen = this[i];
			if (gen == null) continue;
			if (prevGen != null)
			{
				// prevGen is resolved with its successor's first page id as next and with its own
				// stored skip-to id. Null entries are skipped, so the link jumps over them.
				sb.Append(prevGen.symbol2real(gen.getFirstPageid(), prevGen.getSkiptoPageid()));
				sb.Append(DataGenerator.lineSeparator);
			}
			prevGen = gen;
		}
		if (prevGen != null) sb.Append(prevGen.getGenstring());
		linked_string = sb.ToString();
		// The last-page placeholder is filled only when the list holds more than one generator.
		if (lastGen != null) linked_string = FlashXmlFunc.replaceAll(linked_string, "$PAGEID_LAST_SYMBOL$", lastGen.getFirstPageid());
		return true;
	}

	public bool add(DataGenerator dataGenerator)
	{
		if (dataGenerator == null) return false;
		if (dataGenerator.getGenstring() == null) dataGenerator.toGen();
		string skipto_pageid = dataGenerator.findFirstSkiptoPageid();
		if (skipto_pageid != null)
		{
			// Walks backwards from the newest generator and gives the id to each one that has none
			// yet, stopping at the first that is already set. As a result, each generator skips to
			// the nearest star page after it.
			for (int i = this.Count - 1; i >= 0; i--) //find by reverse
			{
				if (this[i].getSkiptoPageid() != null) break;
				this[i].setSkiptoPageid(skipto_pageid);
			}
		}
		// A generator with no output, such as a collocation bundle for a word without
		// collocations, is dropped, and add returns false.
		if (dataGenerator.getGenstring() != null)
		{
			base.Add(dataGenerator);
			return true;
		}
		return false;
	}

	public bool add(DataGeneratorLinker dataGeneratorLinker)
	{
		if (dataGeneratorLinker == null) return false;
		for (int i = 0; i < dataGeneratorLinker.Count; i++) this.add(dataGeneratorLinker[i]);
		return true;
	}

	public string toString()
	{
		return toGen();
	}

	public string toGen()
	{
		if (linked_string == null && this.Count > 0) link();
		return linked_string;
	}
}
