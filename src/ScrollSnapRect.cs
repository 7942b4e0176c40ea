using UnityEngine;
using UnityEngine.UI;

public class ScrollSnapRect : MonoBehaviour
{
    // Page nearest to the ScrollRect's horizontal position; one page per child of its content.
    public int _currentPage;

    private ScrollRect _scrollRect;

    void Start()
    {
        _scrollRect = GetComponent<ScrollRect>();
    }

    void Update()
    {
        int pages = _scrollRect.content.childCount;
        if (pages > 1)
        {
            _currentPage = Mathf.Clamp(Mathf.RoundToInt(_scrollRect.normalizedPosition.x * (pages - 1)), 0, pages - 1);
        }
    }
}
