/*
 * Plays three localized story texts in sequence, then loads the Loading scene. The first text is
 * typed out one character at a time. Each text is held for 2.5 seconds and then faded out over 1.5
 * seconds. CompleteFade uses countTut to choose the next key or, after the third text, sets
 * indexLoading to 1 and loads the scene. The second and third texts fade in from transparent
 * instead of being typed.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowCotTruyen : MonoBehaviour
{

    int countTut = 0;
    public Text textHT;

    IEnumerator coroutine;
    string curText, FullText;
    bool isFinish;
    string _texttut1 = "Khi thế gian còn chìm trong bóng tối và ác mộng từ thuở sơ khai, vũ trụ chỉ tồn tại duy nhất một thực thể là loài ma đen hollow. Một ngày nọ, viên đá thần mang tên Soulstone xuất hiện, ánh sáng rực rỡ của nó đã tạo nên một thế giới đầy màu sắc và sự sống - trở thành điểm tựa để mọi sinh mệnh tồn tại. ";
    string _texttut2 = "Khi thế gian còn chìm trong bóng tối và ác mộng từ thuở sơ khai, vũ trụ chỉ tồn tại duy nhất một thực thể là loài ma đen hollow. Một ngày nọ, viên đá thần mang tên Soulstone xuất hiện, ánh sáng rực rỡ của nó đã tạo nên một thế giới đầy màu sắc và sự sống - trở thành điểm tựa để mọi sinh mệnh tồn tại. ";
    string _texttut3 = "Khi thế gian còn chìm trong bóng tối và ác mộng từ thuở sơ khai, vũ trụ chỉ tồn tại duy nhất một thực thể là loài ma đen hollow. Một ngày nọ, viên đá thần mang tên Soulstone xuất hiện, ánh sáng rực rỡ của nó đã tạo nên một thế giới đầy màu sắc và sự sống - trở thành điểm tựa để mọi sinh mệnh tồn tại. ";

    private void Start()
    {
        ShowTextTut();
    }

    void ShowTextTut()
    {
        textHT.text = ScriptLocalization.Get("Tutorial/Tutorial_CT_0");
        coroutine = ShowTextTuTu();
        StartCoroutine(coroutine);
    }

    IEnumerator ShowTextTuTu()
    {
        // The tiny wait still yields at least one frame per step. Substring(0, i) stops one
        // character short of the end, so the full text is assigned after the loop.
        FullText = textHT.text;
        for (int i = 0; i < FullText.Length; i++)
        {
            curText = FullText.Substring(0, i);
            textHT.text = curText;
            yield return new WaitForSeconds(.00001f);
        }
        textHT.text = FullText;
        FinishText();
    }

    void FinishText()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        // countTut counts finished texts. After each fade-out, a value of 1 or 2 loads the next
        // key, and 3 ends the sequence.
        countTut++;
        Invoke("AfterFinishText", 2.5f);
    }

    void AfterFinishText()
    {
        CancelInvoke("AfterFinishText");
        // Fading the alpha to 0 keeps the text white. The fade-in in CompleteFade restores the
        // alpha to 1.
        textHT.DOColor(new Color(1f, 1f, 1f, 0f), 1.5f).SetEase(Ease.Linear).OnComplete(CompleteFade);
    }

    void CompleteFade()
    {
        if (countTut == 1)
        {
            textHT.text = ScriptLocalization.Get("Tutorial/Tutorial_CT_1");
            textHT.DOColor(new Color(1f, 1f, 1f, 1f), 1.5f).SetEase(Ease.Linear).OnComplete(FinishText).SetDelay(.2f);
        }
        else if (countTut == 2)
        {
            textHT.text = ScriptLocalization.Get("Tutorial/Tutorial_CT_2");
            textHT.DOColor(new Color(1f, 1f, 1f, 1f), 1.5f).SetEase(Ease.Linear).OnComplete(FinishText).SetDelay(.2f);
        }
        else
        {
            GameManager.indexLoading = 1;
            SceneManager.LoadScene("Loading");
        }
    }

}
