/*
 * Empty UI classes with no members: nine derive from ManualBehaviour and so keep its do-nothing
 * hooks, six derive from MonoBehaviour, and TextTriggerBounds is a plain class.
 */
using UnityEngine;

public class UIButton : MonoBehaviour
{
}

public class UIGame : ManualBehaviour
{
}

public class UIInputField : MonoBehaviour
{
}

public class UISwitch : MonoBehaviour
{
}

public class UIMessageBox : ManualBehaviour
{
}

public class UIMarkerTip : ManualBehaviour
{
}

public class UISpaceGuideEntry : ManualBehaviour
{
}

public class UIBlueprintAddrItem : ManualBehaviour
{
}

public class UIBpFieldEntry : ManualBehaviour
{
}

public class UIGenericMenuButton : MonoBehaviour
{
}

public class UIAstroLogisticRoutePanel : ManualBehaviour
{
}

public class UIAstroTodoPanel : ManualBehaviour
{
}

public class UITechTree : ManualBehaviour
{
}

public class TextTriggerBounds
{
}

public class CircleGizmo : MonoBehaviour
{
}

public class GameCamera : MonoBehaviour
{
}
