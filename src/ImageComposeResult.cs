using UnityEngine;

/// <summary>
/// What ImageComposeUtils.compose made: the composed image object, or an error message.
/// </summary>
public class ImageComposeResult
{
	private ResultCode resultCode;

	private GameObject file;

	private string msg;

	public ImageComposeResult(ResultCode resultCode, GameObject file, string msg)
	{
		this.resultCode = resultCode;
		this.file = file;
		this.msg = msg;
	}

	public GameObject getFile()
	{
		return file;
	}

	public ResultCode getResultCode()
	{
		return resultCode;
	}

	public string getMsg()
	{
		return msg;
	}
}
