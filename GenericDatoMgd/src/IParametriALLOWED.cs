/*
 * Lists record operations numbered implicitly from 0. MOVE_RECORD, which has no comment, takes 7.
 */
namespace Quatania.GenericDatoMgd
{
    public enum IParametriALLOWED
    {
        INSERT_RECORD,  //0
        ADD_RECORD_PROFILO, //1
        REMOVE_RECORD_PROFILO,  //2
        ADD_RECORD, //3
        REMOVE_RECORD,  //4
        CHANGE_ICDATI,  //5
        CHANGE_ICDATI_PROFILO,  //6
        MOVE_RECORD
    }
}
