using UnityEngine;

/// <summary>
/// Drives a CameraEntity. Each frame the current state sets targets, then position, rotation and
/// zoom ease toward them. Init must run before Update.
/// </summary>
public class CameraBehaviour : MonoBehaviour
{
    CameraEntity myCameraEntity;
    public LevelReferences myLevelReferences;

    [Header("CAMERA COMPONENTS")]
    public GameObject cameraChildScreenShakeParent;
    public GameObject cameraChild;
    public Camera cameraComponent;
    public Camera cameraShaderComponent;

    [Header("Input")]
    public int maxInput = 2;
    public float offsetDeadzoneUntilNextAngle = 0.1f;

    [Header("MOVIMIENTO")]
    public float lerpMovementVelocity = 10.0f;
    public int xOffset;
    public int zOffset;

    public int xBorderOffset;
    public int zBorderOffset;

    [Header("ZOOM")]
    public float lerpZoomVelocity = 3.0F;
    public float defaultZoomTarget;
    public float minZoom;
    public float maxZoom;
    public float zoomDivisions;

    [Header("INITIAL PAN")]
    public float zoomWhileInitialCameraPan;
    public float velocityWhileInitialCameraPan;
    public int offsetTilesToFocus;
    public float velocityToSpawnerPan;


    [HideInInspector] public float lerpZoomVariation;

    [Header("ROTATION")]
    public float rotationAmount;
    public float rotationVelocity;


    [Header("FINAL ZOOM")]        
    public float newLerpZoomVelocity;
    public float newZoomPosition;
    public float zoomOutTime;
    [SerializeField] public Camera mechaHighlightCamera;

    public CameraEntity MyCameraEntity
    {
        get { return myCameraEntity; }
    }

    public Vector2Int CurrentPositionInVector2Int
    {
        // The casts truncate toward zero: x = 3.7 gives 3, and x = -0.5 gives 0.
        get { return new Vector2Int((int)this.transform.position.x, (int)this.transform.position.z); }
    }


    public void Init(CameraEntity newCameraEntity, LevelReferences newLevelReferences)
    {
        myCameraEntity = newCameraEntity;
        myLevelReferences = newLevelReferences;

        TemporalSingleton<MasterController>.Instance.currentOutlineCamera = mechaHighlightCamera;
        TemporalSingleton<MasterController>.Instance.SetCurrentOutlineCameraRenderTexture();

        // Starts in the no-control state, entered directly because there is no previous state to
        // exit.
        MyCameraEntity.actualCameraState = new CameraStateNoControlled(0, this);
        MyCameraEntity.actualCameraState.OnEnter();

        // Seed for the rotation accumulated by AddLeftRotation and AddRightRotation.
        MyCameraEntity.currentRotation = transform.rotation;

        // Zoom step per division. For example, max 10, min 4 and 3 divisions give 2. Zero
        // divisions gives infinity or NaN.
        lerpZoomVariation = (maxZoom - minZoom) / zoomDivisions;
    }

    private void Update()
    {
        // The state runs first, so targets it sets this frame are eased toward in the same frame.
        myCameraEntity.actualCameraState.Execute();
        LerpCameraValuesToTargetOnes();
    }

    /// <summary>
    /// Balancea las distintas propiedades de la cámara hacía sus targets correspondiente a través de un lerp
    /// </summary>
    void LerpCameraValuesToTargetOnes()
    {
        //MOVIMIENTO
        transform.position = Vector3.Lerp(transform.position, MyCameraEntity.aimedTilePos, Time.deltaTime * lerpMovementVelocity);

        //ROTATION
        if (MyCameraEntity.inputsRotation.Count > 0)
        {
            // Only the head of the queue is pursued, at rotationVelocity degrees per second.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, MyCameraEntity.inputsRotation[0], Time.deltaTime * rotationVelocity);

            // Once yaw is within the dead zone, the head is dropped and the buffer count reduced,
            // so queued turns play one after another.
            if (Mathf.Abs(Mathf.DeltaAngle(transform.rotation.eulerAngles.y, MyCameraEntity.inputsRotation[0].eulerAngles.y)) < offsetDeadzoneUntilNextAngle)
            {
                MyCameraEntity.inputsRotation.RemoveAt(0);
                MyCameraEntity.inputBuffer--;
            }
        }

        //ZOOM
        cameraComponent.orthographicSize = Mathf.Lerp(cameraComponent.orthographicSize, MyCameraEntity.zoomTarget, Time.deltaTime * lerpZoomVelocity);
        // The shader camera mirrors the main camera's size so both render the same area.
        cameraShaderComponent.orthographicSize = cameraComponent.orthographicSize;

    }


    /// <summary>
    /// Se encarga de pasar al siguiente estado por defecto de la cámara --> NO CONTROLABLE
    /// </summary>
    public void StartCameraStateNoControlled()
    {
        // The current state decides the transition and the returned state replaces it. Ids: 0 no
        // control, 1 player, 2 following.
        MyCameraEntity.actualCameraState = MyCameraEntity.actualCameraState.TryChange(new CameraStateNoControlled(0, this));
    }

    /// <summary>
    /// Se encarga de pasar al siguiente estado por defecto de la cámara --> CONTROLABLE POR EL JUGADOR
    /// </summary>
    public void StartCameraStatePlayer()
    {
        MyCameraEntity.actualCameraState = MyCameraEntity.actualCameraState.TryChange(new CameraStatePlayer(1, this));
    }

    /// <summary>
    /// Se encarga de pasar al estado de seguimiento de un GameObject.
    /// </summary>
    public void StartCameraStateFollowingGameObject(GameObject objectToCenterOn, float zoom = 3f)
    {
        MyCameraEntity.actualCameraState = MyCameraEntity.actualCameraState.TryChange(new CameraStateFollowingObject(2, this, objectToCenterOn, zoom));
    }



    /// <summary>
    /// Mueve la cámara determinando un movimiento más suave y una barrera invisible que impide que la cámara pueda salir de la zona delimitada
    /// </summary>
    /// <param name="newPos"></param>
    public void MoveCameraWithLimits(Vector3 newPos)
    {
        MyCameraEntity.positionToMove = newPos;

        float yOffset = zOffset;
        float xOffset = this.xOffset;
        // When facing east or west, the x and z dead-zone offsets swap roles.
        if(MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingEast || MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingWest)
        {
            yOffset = this.xOffset;
            xOffset = this.zOffset;
        }

        // The aim moves only when the requested point is at least the dead-zone offset away and
        // not within the border offset of either edge.
        if (Mathf.Abs(MyCameraEntity.positionToMove.x - MyCameraEntity.aimedTilePos.x) >= xOffset && //Está desplazado x
            Mathf.Abs(MyCameraEntity.positionToMove.x - myLevelReferences.currentTileManager.myEntity.gridSizeX) > xBorderOffset &&  //No está a la derecha 
            Mathf.Abs(MyCameraEntity.positionToMove.x) >= xBorderOffset) //No está a la izquierda
        {
            float finalOffset = MyCameraEntity.positionToMove.x - MyCameraEntity.aimedTilePos.x;
            // Only the sign is kept, so a call moves the aim at most one unit per axis. A request
            // 5 units right moves it 1.
            if(finalOffset > 0) finalOffset = 1;
            else if(finalOffset < 0) finalOffset = -1;

            SetCameraTargetPosition(MyCameraEntity.aimedTilePos + new Vector3(finalOffset, 0, 0));
        }

        if (Mathf.Abs(MyCameraEntity.positionToMove.z - MyCameraEntity.aimedTilePos.z) >= yOffset &&
            Mathf.Abs(MyCameraEntity.positionToMove.z - myLevelReferences.currentTileManager.myEntity.gridSizeZ) > zBorderOffset &&
            Mathf.Abs(MyCameraEntity.positionToMove.z) >= zBorderOffset)
        {
            float finalOffset = MyCameraEntity.positionToMove.z - MyCameraEntity.aimedTilePos.z;

            if (finalOffset > 0) finalOffset = 1;
            else if (finalOffset < 0) finalOffset = -1;

            SetCameraTargetPosition(MyCameraEntity.aimedTilePos + new Vector3(0, 0, finalOffset));
        }
    }

    /// <summary>
    /// Setea la posición objetivo de la cámara --> Cambiará el MyCameraEntity.aimedTilePos
    /// </summary>
    /// <param name="newPos"> La posición a la que queremos establecer la cámara </param>
    public void SetCameraTargetPosition(Vector3 newPos)
    {
        // The clamp range per axis is [border + offset − 1, grid size − offset + 1 − border]. With
        // grid 20, offset 5 and border 2, x stays in [6, 14]. y passes unchanged.
        int xOffset = this.xOffset - 1;
        int zOffset = this.zOffset - 1;

        int gridSizeX = myLevelReferences.currentTileManager.myEntity.gridSizeX;
        int gridSizeZ = myLevelReferences.currentTileManager.myEntity.gridSizeZ;

        if (newPos.x < xBorderOffset + xOffset) newPos.x = xBorderOffset + xOffset;
        else if (newPos.x > gridSizeX - xOffset - xBorderOffset) newPos.x = gridSizeX - xOffset - xBorderOffset;


        if (newPos.z < zBorderOffset + zOffset) newPos.z = zBorderOffset + zOffset;
        else if (newPos.z > gridSizeZ - zOffset - zBorderOffset) newPos.z = gridSizeZ - zOffset - zBorderOffset;

        MyCameraEntity.aimedTilePos = newPos;
    }

    /// <summary>
    /// Setea el nuevo zoom target
    /// </summary>
    /// <param name="newZoomTarget"></param>
    public void SetZoomTarget(float newZoomTarget)
    {
        MyCameraEntity.zoomTarget = newZoomTarget;
    }

    /// <summary>
    /// Resetea el zoom target al estado inicial
    /// </summary>
    public void ResetZoom()
    {
        MyCameraEntity.zoomTarget = defaultZoomTarget;
    }

    //-----------------
    //Rotacion
    //-----------------

    /// <summary>
    /// Añade a la cola de rotación una rotación hacia la izquierda
    /// </summary>
    public void AddLeftRotation()
    {
        // Left turns cycle north, east, south, west.
        if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingNorth) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingEast;
        else if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingEast) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingSouth;
        else if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingSouth) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingWest;
        else if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingWest) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingNorth;

        // The assignment both updates currentRotation and enqueues the result, so rapid presses
        // queue successive targets, each rotationAmount further around the up axis.
        MyCameraEntity.inputsRotation.Add(MyCameraEntity.currentRotation = MyCameraEntity.currentRotation * Quaternion.Euler(Vector3.up * rotationAmount));
    }

    /// <summary>
    /// Añade a la cola de rotación una rotación hacia la derecha
    /// </summary>
    public void AddRightRotation()
    {
        // Right turns cycle the other way: north, west, south, east.
        if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingNorth) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingWest;
        else if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingWest) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingSouth;
        else if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingSouth) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingEast;
        else if (MyCameraEntity.currentCameraRotation == CameraRotationLevel.facingEast) MyCameraEntity.currentCameraRotation = CameraRotationLevel.facingNorth;

        MyCameraEntity.inputsRotation.Add(MyCameraEntity.currentRotation = MyCameraEntity.currentRotation * Quaternion.Euler(Vector3.up * -rotationAmount));
    }

    /// <summary>
    /// Añade a la cola de rotación la rotación especificada
    /// </summary>
    public void SetCameraRotation(Quaternion rotation)
    {
        // Enqueued as is. Neither currentRotation nor the facing direction changes, so later left
        // or right turns build on the old values.
        MyCameraEntity.inputsRotation.Add(rotation);
    }

    /// <summary>
    /// Cambia la velocidad de ZOOM de la cámara y Setea un zoom desde la posición actual hasta el target. Está preparada para el final del nivel solo
    /// </summary>
    public void EndLevelCameraZoomOut()
    {
        // Replaces the zoom speed for good. ResetZoom restores the target but not this speed.
        lerpZoomVelocity = newLerpZoomVelocity;
        SetZoomTarget(newZoomPosition);
    }
}
