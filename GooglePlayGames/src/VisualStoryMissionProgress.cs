/*
 * Shows a row of story mission nodes with one progress bar. Awake pairs each node with its text by
 * index and records the bar's starting x. SetProgress walks the nodes: a node's text and state
 * change only when it has progress data and either is the first node or the node before it is
 * complete. The bar is set for every node in turn, so the last node decides where it ends.
 */
using UnityEngine;

public class VisualStoryMissionProgress : BaseMonoBehaviour
{
    public struct NodeProgress
    {
        public int current;
        public int required;
    }

    private struct VisualNode
    {
        public VisualStoryMissionNode node;
        public tk2dTextMesh text;
    }

    [SerializeField]
    private VisualStoryMissionNode[] nodes;

    [SerializeField]
    private tk2dTextMesh[] nodeTexts;

    [SerializeField]
    private tk2dUIProgressBar progressBar;

    private VisualNode[] visualNodes;

    [SerializeField]
    private tk2dTextMesh collectedCount;

    [SerializeField]
    private float completedPosition;
    private float startBarPosition;

    //User interface functions

    public void SetProgress(NodeProgress[] nodesProgress)
    {
        for (int i = 0; i < visualNodes.Length; i++)
        {
            bool hasProgress = nodesProgress.Length > i;
            // A node past the end of nodesProgress gets default progress, 0 of 0, which moves the
            // bar to its start and shows 0 collected.
            NodeProgress progress = hasProgress ? nodesProgress[i] : default(NodeProgress);
            // With progress 3/3, 1/4, 0/2, the first node shows 3/3 Completed, the second 1/4
            // InProgress, and the third is left unchanged because 1 is not 4.
            bool isPreviousNodeComplete = hasProgress && (i == 0 || nodesProgress[i - 1].current == nodesProgress[i - 1].required);
            SetProgress(visualNodes[i], progress, isPreviousNodeComplete);
        }
    }

    private void SetProgress(VisualNode visualNode, NodeProgress progress, bool isPreviousNodeComplete)
    {
        SetTextProgress(visualNode.text, progress, isPreviousNodeComplete);
        SetNodeProgress(visualNode.node, progress, isPreviousNodeComplete);
        SetProgressBar(progress);
    }

    private void SetTextProgress(tk2dTextMesh text, NodeProgress progress, bool isPreviousNodeComplete)
    {
        if (isPreviousNodeComplete)
        {
            text.text = progress.current + "/" + progress.required;
        }
    }

    private void SetNodeProgress(VisualStoryMissionNode node, NodeProgress progress, bool isPreviousNodeComplete)
    {
        if (isPreviousNodeComplete)
        {
            // Current 0 is NotStarted even when 0 are required; current at or above required is
            // Completed.
            if (progress.current == 0)
            {
                node.SetState(VisualStoryMissionNode.Progress.NotStarted);
            }
            else if (progress.current > 0 && progress.current < progress.required)
            {
                node.SetState(VisualStoryMissionNode.Progress.InProgress);
            }
            else
            {
                node.SetState(VisualStoryMissionNode.Progress.Completed);
            }
        }
    }

    /// <summary>
    /// Moves the bar's item to the node's share done, shows the count collected, and puts a
    /// finished node's item at the completed position.
    /// </summary>
    private void SetProgressBar(NodeProgress nodeProgress)
    {
        float progressAmount = nodeProgress.required > 0 ? Mathf.Clamp01((float)nodeProgress.current / nodeProgress.required) : 0f;
        MoveItemAlongBar(progressAmount);
        collectedCount.text = nodeProgress.current.ToString();

        // The completed position replaces the x that MoveItemAlongBar just set.
        if (progressAmount >= 1f)
        {
            Vector3 curPos = progressBar.gameObject.transform.localPosition;
            curPos.x = completedPosition;
            progressBar.gameObject.transform.localPosition = curPos;
        }
    }

    protected override void Awake()
    {
        visualNodes = new VisualNode[nodes.Length];

        for (int i = 0; i < nodes.Length; i++)
        {
            visualNodes[i].node = nodes[i];
            // nodeTexts must have at least as many entries as nodes.
            visualNodes[i].text = nodeTexts[i];
        }

        startBarPosition = progressBar.gameObject.transform.localPosition.x;
    }

    private void MoveItemAlongBar(float progressAmount)
    {
        progressBar.value = progressAmount;

        Vector3 curPos = progressBar.gameObject.transform.localPosition;

        // With a start x of -100, width 200 and progress 0.25, the bar object moves to x -50.
        curPos.x = startBarPosition + (progressBar.fullBarWidth * progressAmount);

        progressBar.gameObject.transform.localPosition = curPos;
    }
}
