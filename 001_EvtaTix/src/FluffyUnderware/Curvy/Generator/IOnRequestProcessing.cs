/*
 * Returns data for a requested output slot, on behalf of an input slot, given any number of
 * request parameters.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public interface IOnRequestProcessing
    {
        CGData[] OnSlotDataRequest(CGModuleInputSlot requestedBy, CGModuleOutputSlot requestedSlot, params CGDataRequestParameter[] requests);
    }

}
