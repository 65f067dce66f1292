namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Receives the answers to LoadState and UpdateState; no client calls it here.
    /// </summary>
    public interface OnStateLoadedListener {
    }
}
