/*
 * Declares four achievement categories and seventeen achievement indices. Both enums number their
 * members from zero in declaration order, and no link between the two is declared.
 */
using UnityEngine;

public enum EACHIEVEMENTTYPE
{
    eSPEED,
    eOVERTAKE,
    eMETERS,
    eSPECIAL
}

public enum EACHIEVEMENTINDEX
{
    ePEICE_OF_CAKE,
    eFAST_ENOUGH,
    eSPEEDY,
    ePROFESSOR_OF_SPEED,
    eBENCHMARKER,
    eTRAFFIC_MONSTER,
    eWHAT_ARE_YOU_TRYING_TO_PROVE,
    eWELL_THAT_WAS_EASY,
    eFAST_LEARNER,
    eQUALIFIER,
    eELITE_MILLAGE,
    eIMPOSSIBLE_VETERAN,
    eRED_OF_EXTRAVAGANZA,
    eWARM_CHOCOLATE,
    eNEED_SOME_LUBRICATION,
    eCANNOT_DRIVE_WITHOUT_LICKING,
    eECSTASY_OF_ADRENALINE,
}
