using UnityEngine;

/// <summary>
/// Child of each HCity: shows whether the city earns money and how much creativity it has left.
/// </summary>
public class CityMoneyIndicator : MonoBehaviour
{
    //Индикатор заработка
    [SerializeField] private MeshRenderer financyOut;
    //Полоса креативности и её полная длина
    [SerializeField] private MeshRenderer creativityBar;
    [SerializeField] private float barLength = 1f;

    public void addFinancyState()
    {
        financyOut.material = GameController.instance.defMaterial;
    }

    public void removeFinancyState()
    {
        financyOut.material = GameController.instance.noneMaterial;
    }

    /// <summary>
    /// HCity keeps creativity within 0 to 14, so a full bar means 14.
    /// </summary>
    public void updateCreativityInd(float creativity)
    {
        creativityBar.material = GameController.instance.cityCreativityIndicatorMaterial;
        Vector3 scale = creativityBar.transform.localScale;
        creativityBar.transform.localScale = new Vector3(barLength * creativity / 14f, scale.y, scale.z);
    }
}
