/*
 * Shows one leaderboard row. Each setter stores its value and redraws the part it feeds at once,
 * so filling a row means setting its properties and nothing else. isPlayer picks the text tint and
 * which background shows. It also decides which portrait object the portrait setter uses, so set
 * it before portrait.
 */
using UnityEngine;
using Blitz;

public class LeaderboardEntry : F_SpriteRefCounter {
    [SerializeField]
    private GameObject playerBackground;
    [SerializeField]
    private GameObject friendBackground;
    [SerializeField]
    private TextMeshPlus rankingText;
    [SerializeField]
    private TextMeshPlus userNameText;
    [SerializeField]
    private TextMeshPlus scoreText;
    [SerializeField]
    private GameObject portraitGameObject;
    [SerializeField]
    private GameObject localPortraitGameObject;
    
    private bool _isPlayer;
    public bool isPlayer {
        set {
            _isPlayer = value;

            UpdateTextColour();
            UpdateBackground();
        }
    }
    
    private int _rank;
    public int rank {
        set {
            _rank = value;
            UpdateRank();
        }
    }
    
    private string _userName;
    public string userName {
        set {
            _userName = value;
            UpdateUserName();
        }
    }
    
    private int _score;
    public int score {
        set {
            _score = value;
            UpdateScore();
        }
    }
    
    private Texture2D _portrait;
    public Texture2D portrait {
        set {
            _portrait = value;
            UpdatePortrait();
        }
    }
    
    private void UpdateTextColour() {
        // The player's own row gets this fixed tint on all three texts; every other row is white.
        Color color = _isPlayer ? new Color(0.70f, 0.94f, 0.63f) : Color.white;
        
        rankingText.color = color;
        userNameText.color = color;
        scoreText.color = color;
    }
    
    private void UpdateBackground() {
        playerBackground.SetActive(_isPlayer);
        friendBackground.SetActive(!_isPlayer);
    }
    
    private void UpdateRank() {
        // A negative rank shows the localized message instead of a number; 0 and above fill the
        // value_reward format, e.g. rank 12 puts 12 in its placeholder.
        if(_rank < 0) {
            rankingText.text = Localize.text("leaderboard_message_5");
        }
        else {
            rankingText.text = string.Format(Localize.text("value_reward"), _rank);
        }
    }
    
    private void UpdateUserName() {
        userNameText.text = _userName;
    }
    
    private void UpdateScore() {
        scoreText.text = FormatNumber(_score);
    }
    
    /// <summary>
    /// Reads _isPlayer as it is at this moment. For the player, the local portrait object's own
    /// sprite shows and the other portrait hides. Otherwise the sprite comes from
    /// AddTextureRefCountOnce with the stored texture, and the local portrait hides.
    /// </summary>
    private void UpdatePortrait() {
        tk2dSprite sprite;
        
        if(_isPlayer) {
            sprite = localPortraitGameObject.GetComponent<tk2dSprite>();
            portraitGameObject.SetActive(false);
        }
        else {
            sprite = AddTextureRefCountOnce(_portrait);            
            localPortraitGameObject.SetActive(false);
        }
        
        sprite.gameObject.SetActive(true);
    }
}
