/*
 * Counts a UILabel up from 0 to a given value over mNumDurTime seconds, then waits mEndPreTime and
 * stops. SetAccountResult stores the target and starts the run, and Update moves nState from 1
 * (counting) to 2 (delay) to 3 (done).
 */
using UnityEngine;

public class IncreaseLabel : MonoBehaviour
{
  private int nAddValue;
  private UILabel mAddLab;
  private float fDurTime;
  private bool bStartRefresh = false;
  private int nState;

  public float mNumDurTime = 2.0f;
  public float mEndPreTime = 1.0f; 
  // Use this for initialization
  void Start()
  {
    Init();
  }

  void Init()
  {
    if (mAddLab == null)
    {
      mAddLab = gameObject.GetComponent<UILabel>();
    }
  }

  // Update is called once per frame
  void Update()
  {
    if (bStartRefresh)
    {
      fDurTime += Time.deltaTime;

      if (nState == 1)
      {
        // On the last counting frame the time is clamped to the full duration, so the label lands
        // exactly on the target.
        if (fDurTime >= mNumDurTime)
        {
          fDurTime = mNumDurTime;
          nState = 2;
        }
        float fRatio = fDurTime / mNumDurTime;
        // Example: with a target of 500 and 1.0 of 2.0 s elapsed, the ratio is 0.5 and the label
        // shows 250. The cast truncates.
        int nCurValue = (int) (nAddValue * fRatio);
        mAddLab.text = nCurValue.ToString();

        if (nState != 1)
        {
          fDurTime = 0.0f;
        }
      }
      else if (nState == 2)
      {
        // Delay
        if (fDurTime >= mEndPreTime)
        {
          nState = 3;
          fDurTime = 0.0f;
          bStartRefresh = false;
        }
      }
    }
  }

  void StartAddAnimation()
  {
    fDurTime = 0;
    bStartRefresh = true;
    nState = 1;

    if (mAddLab == null)
    {
      mAddLab = gameObject.GetComponent<UILabel>();
    }

    mAddLab.text = string.Empty;
  }

  public void SetAccountResult(
    int nShowValue)
  {
    Init();
    if (nShowValue == 0)
    {
      mAddLab.text = string.Empty + 0;
    }

    nAddValue = nShowValue;

    StartAddAnimation();
  }
}
