/*
 * Error codes numbered from 1: MEM_ALLOC is 2, BUCKLING 4.
 */
namespace feb {

public enum ERROR_CODE {
  SINGULAR_STIFF_MAT = 1,
  MEM_ALLOC,
  NO_ACTIVE_ELEMS,
  BUCKLING
}

}
