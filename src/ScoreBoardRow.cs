/*
 * Draws one leaderboard row with rank, name and score columns, plus a 50×50 avatar added later
 * when a Facebook user id is present. Both constructors funnel into Init; the JSON one reads the
 * fields from the node and uses the node's rank when it has one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardRow : AbstractViewElement
{
    private RawImage _userImage;

    public ScoreBoardRow(string name, int score, string fbuid, int rank, bool user, RectTransform parent) : base(parent)
    {
        Init(name, score, fbuid, rank, user);
    }

    public ScoreBoardRow(SimpleJSON.JSONNode node, RectTransform parent, int rank) : base(parent)
    {
        // A node carrying "rank" both overrides the passed rank and is drawn in the highlight
        // colour.
        var isRanked = false;
        if (node["rank"] != null)
        {
            rank = node["rank"].AsInt;
            isRanked = true;
        }
        // ToString of a string node includes its quotes, which are stripped from the name here.
        Init(node["name"].ToString().Replace("\"", string.Empty), node["score"].AsInt, node["fbuid"], rank, isRanked);
    }

    private void Init(string name, int score, string fbuid, int rank, bool user = false)
    {
        var color = Color.white;
        if (user)
        {
            color = ColorUtil.HexToColor("ffb80a");
        }

        var rankText = UIFactory.GetText(RectTransform, new Vector2(150, 75), 32, color);
        var nameText = UIFactory.GetText(RectTransform, new Vector2(550, 75), 32, color, TextAnchor.MiddleLeft);
        var scoreText = UIFactory.GetText(RectTransform, new Vector2(150, 75), 32, color);

        rankText.rectTransform.localPosition = new Vector3(-425, 0);
        nameText.rectTransform.localPosition = new Vector3(15, 0);
        scoreText.rectTransform.localPosition = new Vector3(400, 0);

        nameText.text = name;
        scoreText.text = StringUtil.FormatNumber(score, 0);
        rankText.text = rank.ToString();

        // Empty ids and the text NULL, in any letter case, skip the picture request.
        if (!string.IsNullOrEmpty(fbuid) && fbuid.ToUpper() != "NULL")
        {
            // On a load error the row gets no avatar. Otherwise a canvas asset is parented to the
            // row with its scale reset, and it shows the texture between the rank and name
            // columns.
            QueueLoader.Instance.CreateRequest("https://graph.facebook.com/" + fbuid + "/picture?type=large", FileType.TEXTURE, false, new LoadRequest.OnLoadCallback((r, e) =>
            {
                if (!string.IsNullOrEmpty(e))
                {
                    return;
                }

                var container = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
                container.SetParent(RectTransform);
                container.localScale = Vector3.one;
                _userImage = container.gameObject.AddComponent<RawImage>();
                _userImage.texture = r.Texture;
                _userImage.rectTransform.sizeDelta = new Vector2(50, 50);
                _userImage.rectTransform.localPosition = new Vector3(-305, 0);
            }));
        }
    }
}
