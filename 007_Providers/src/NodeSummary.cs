/// <summary>
/// Holds summary values for a shared node as plain strings with read/write properties: its
/// description, news topic, owner, permission, and image and video counts and sizes. The counts and
/// sizes are stored as text, so callers format and parse the numbers themselves.
/// </summary>
public class NodeSummary
{
	string mShareDescription;
	/// <summary>
	/// No property setter checks or converts its value.
	/// </summary>
	string mImageCount;
	string mImageSize;
	string mVideoCount;
	string mVideoSize;
	string mOwner;
	string mPermission;
	string mShareNewsTopic;
	public string ImageCount
	{
		get{return mImageCount;}
		set{mImageCount = value;}
	}
	public string ImageSize
	{
		get{return mImageSize;}
		set{mImageSize = value;}
	}
	public string VideoCount
	{
		get{return mVideoCount;}
		set{mVideoCount = value;}
	}
	public string VideoSize
	{
		get{return mVideoSize;}
		set{mVideoSize = value;}
	}
	
	public string ShareDescription
	{
		get{return mShareDescription;}
		set{mShareDescription = value;}
	}
	
	public string ShareNewsTopic
	{
		get{return mShareNewsTopic;}
		set{mShareNewsTopic = value;}
	}

	public string Owner
	{
		get{return mOwner;}
		set{mOwner = value;}
	}
	
	public string Permission
	{
		get{return mPermission;}
		set{mPermission = value;}
	}
}
